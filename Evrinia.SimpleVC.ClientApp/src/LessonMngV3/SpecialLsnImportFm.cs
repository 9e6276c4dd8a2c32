using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// Reads the sheet 特殊课务安排 as SpecialLsnExportFm writes it and adds its lessons.
    /// </summary>
    public class SpecialLsnImportFm : Form
    {
        private ToolStrip MainTs;
        private ToolStripButton ImportTs;
        private CheckBox OverrideCb;
        private Label InfoLab;

        public SpecialLsnImportFm()
        {
            InitializeComponent();
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            // An empty name means the dialog was cancelled, so nothing is read.
            string file = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");
            if (string.IsNullOrEmpty(file)) return;

            KeyText<IList<EtpSpecialLsn>> read;
            try
            {
                read = WinFmApp.ExcelImportExport.ImportPlane<EtpSpecialLsn>(file);
            }
            catch (Exception err)
            {
                // The sheet is read through Jet OLE DB, which fails where it is missing.
                read = new KeyText<IList<EtpSpecialLsn>>(null, err.Message);
            }
            // A null list covers both a read that threw and one that returned only a message; the
            // row checks never run then.
            if (read.Key == null)
            {
                ExUI.ShowErrInfo("导入特殊课务失败，信息：" + read.Text);
                return;
            }
            KeyText<bool> result = Import(read.Key, OverrideCb.Checked);
            InfoLab.Text = result.Text;
            if (result.Key) ExUI.ShowInfo("成功导入特殊课务，文件：" + file);
            else ExUI.ShowErrInfo("导入特殊课务失败，信息：" + result.Text);
        }

        /// <summary>
        /// Checks the rows (known names, at least one class, counts that hold their doubles) and adds
        /// the valid ones; with isOverrideLike each takes the place of a lesson of the same course,
        /// kind and classes.
        /// </summary>
        public static KeyText<bool> Import(IList<EtpSpecialLsn> values, bool isOverrideLike)
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            // Each list is looked up by exact name, and each name is trimmed first (see IdOf).
            var squads = dp.ListSquad().ToDictionary(x => x.Name);
            var courses = dp.ListCourse().ToDictionary(x => x.Name);
            var teachers = dp.ListTeacher().ToDictionary(x => x.Name);
            var classrooms = dp.ListClassroom().ToDictionary(x => x.Name);
            var lessons = new List<EnVCSquadLesson>();
            var invalid = new List<string>();
            int order = 0;
            foreach (EtpSpecialLsn v in values)
            {
                // Rows are numbered from 1 in the order read, and these numbers are the ones
                // reported as invalid rows. For example, if the third and fifth rows fail, the
                // message ends in "3,5".
                v.Order = ++order;
                // Counts names that were given but not found; blank names are not counted.
                int missing = 0;
                EnVCSquadLesson x = new EnVCSquadLesson
                {
                    SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                    LessonKind = ExEnum.TryGetValue(v.LessonKind, LessonKind.Normal),
                    CourseId = IdOf(courses, v.CourseName, ref missing),
                    LessonActCount = v.LessonActCount,
                    DblLessonActCount = v.DblLessonActCount,
                    Squad1Id = IdOf(squads, v.Squad1Name, ref missing),
                    Squad2Id = IdOf(squads, v.Squad2Name, ref missing),
                    Squad3Id = IdOf(squads, v.Squad3Name, ref missing),
                    Squad4Id = IdOf(squads, v.Squad4Name, ref missing),
                    Squad5Id = IdOf(squads, v.Squad5Name, ref missing),
                    Squad6Id = IdOf(squads, v.Squad6Name, ref missing),
                    Teacher1Id = IdOf(teachers, v.Teacher1Name, ref missing),
                    Teacher2Id = IdOf(teachers, v.Teacher2Name, ref missing),
                    Teacher3Id = IdOf(teachers, v.Teacher3Name, ref missing),
                    Teacher4Id = IdOf(teachers, v.Teacher4Name, ref missing),
                    Classroom1Id = IdOf(classrooms, v.Classroom1Name, ref missing),
                    Classroom2Id = IdOf(classrooms, v.Classroom2Name, ref missing),
                    Classroom3Id = IdOf(classrooms, v.Classroom3Name, ref missing),
                    Classroom4Id = IdOf(classrooms, v.Classroom4Name, ref missing)
                };
                v.Value = x;
                // A row is kept only if every given name is known and it has at least one class.
                // Each double lesson uses two acts, so LessonActCount must be at least 2 ×
                // DblLessonActCount. For example, 5 acts with 2 doubles passes (5 ≥ 4), and 3 acts
                // with 2 doubles fails.
                v.IsEnabled = missing == 0 && x.SquadCount > 0 && x.DblLessonActCount >= 0 && x.LessonActCount >= 2 * x.DblLessonActCount;
                if (v.IsEnabled) lessons.Add(x);
                else invalid.Add(v.Order.ToString());
            }
            // With no valid row SetSpecialLsn is not called, and the result is still true with a
            // count of 0.
            if (lessons.Count > 0)
            {
                var set = WinFmApp.BizLogic.ScheduleDesign.LessonMng.SetSpecialLsn(lessons, true, isOverrideLike);
                // A null Key from SetSpecialLsn is a failure; its text replaces the count and the
                // invalid-row list.
                if (set.Key == null) return new KeyText<bool>(false, set.Text);
            }
            return new KeyText<bool>(true, "导入特殊课务 " + lessons.Count + " 条" + (invalid.Count == 0 ? "" : "，无效的行：" + string.Join(",", invalid.ToArray())));
        }

        /// <summary>
        /// The id of the named entity; 0 for a blank name, and a name not found is counted.
        /// </summary>
        private static long IdOf<T>(Dictionary<string, T> values, string name, ref int missing) where T : ISlnEntity
        {
            // Trimmed before the blank test, so a name of only spaces counts as blank; a blank
            // slot just stays unused.
            name = name.SafeTrim();
            T value;
            if (string.IsNullOrEmpty(name)) return 0;
            if (values.TryGetValue(name, out value)) return value.AutoId;
            missing++;
            return 0;
        }

        private void InitializeComponent()
        {
            MainTs = new ToolStrip();
            ImportTs = new ToolStripButton();
            OverrideCb = new CheckBox();
            InfoLab = new Label();
            MainTs.SuspendLayout();
            SuspendLayout();
            MainTs.Items.Add(ImportTs);
            MainTs.Name = "MainTs";
            ImportTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ImportTs.Name = "ImportTs";
            ImportTs.Text = "导入Excel";
            ImportTs.Click += ImportTs_Click;
            OverrideCb.Dock = DockStyle.Top;
            OverrideCb.Name = "OverrideCb";
            OverrideCb.Padding = new Padding(10, 0, 0, 0);
            OverrideCb.Text = "覆盖课程、课务类型和班级都相同的特殊课务";
            InfoLab.Dock = DockStyle.Fill;
            InfoLab.Name = "InfoLab";
            InfoLab.Padding = new Padding(10);
            InfoLab.Text = "导入的Excel文件与“特殊课务导出”的格式相同：工作表 特殊课务安排。\r\n课务类型为正课或辅导课，课程为空即自习。";
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(480, 240);
            Controls.Add(InfoLab);
            Controls.Add(OverrideCb);
            Controls.Add(MainTs);
            MinimizeBox = false;
            Name = "SpecialLsnImportFm";
            Text = "特殊课务导入";
            Load += (s, e) => new FormMemoryImpl(this, EMClientApp.ClientConfig);
            MainTs.ResumeLayout(false);
            MainTs.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
