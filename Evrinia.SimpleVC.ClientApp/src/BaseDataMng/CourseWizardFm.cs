/*
 * Dialog that adds courses picked from a fixed list to the current solution. Ctrl+A checks every
 * item. Courses are written only when the form closes with DialogResult.OK: each checked item is
 * split into a name and a short name, given the current solution's id, and added unless it already
 * exists. A message then shows how many were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    public partial class CourseWizardFm : Form
    {
        public CourseWizardFm()
        {
            InitializeComponent();
        }

        private void CourseWizardFm_Load(object sender, EventArgs e)
        {
            new FormMemoryImpl(this, Evrinia.K12EM.UICommon.EMClientApp.ClientConfig);
        }

        private void CourseList_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A only checks items; nothing here unchecks them.
            if (e.Control && e.KeyCode == Keys.A)
            {
                for (int i = 0; i < CourseList.Items.Count; i++)
                    CourseList.SetItemChecked(i, true);
            }
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CourseWizardFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OkBtn sets DialogResult.OK; closing any other way returns here and adds nothing.
            if (!this.DialogResult.Equals(DialogResult.OK)) return;

            List<EnVCCourse> courses = new List<EnVCCourse>();

            for (int i = 0; i < CourseList.Items.Count; i++ )
            {
                if( !CourseList.GetItemChecked(i) ) continue;

                EnVCCourse course = new EnVCCourse();
                string name = CourseList.Items[i].ToString();
                string shortName = name;
                // Items without "(" keep their full text, trailing spaces included, as both name
                // and short name.
                if(name.Contains("("))
                {
                    // Cut runs on shortName twice: at "(" to produce the name, then at ")" to
                    // produce the short name.
                    name = ExString.Cut(ref shortName, "(");
                    shortName = ExString.Cut(ref shortName, ")");
                }
                course.Name = name;
                course.ShortName = shortName;

                courses.Add(course);
            }


            int Count = 0;

            foreach (EnVCCourse x in courses)
            {
                // SolutionId is set before IsExist and Add, so both calls see the course under the
                // current solution.
                x.SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId;
                if (WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.IsExist(x))
                    continue;
                // Only adds whose result has a non-null Key are counted; courses skipped as
                // existing are not counted.
                if (WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Add(x).Key != null) Count++;
            }

            // Shown even when Count is 0.
            ExUI.ShowInfo("成功增加课程数据 " + Count + "条");
        }
    }
}
