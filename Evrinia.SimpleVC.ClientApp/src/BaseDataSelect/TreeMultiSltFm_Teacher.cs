/*
 * Lists every teacher under the text of its MainCourse. Teachers with a null or empty main course
 * are gathered under （无主授课程）, so no branch name is empty.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// Teachers by main course.
    /// </summary>
    public class TreeMultiSltFm_Teacher : TreeMultiSltFm<EnVCTeacher>
    {
        public TreeMultiSltFm_Teacher() : base("教师多选") { }

        protected override IList<EnVCTeacher> ListValues()
        {
            return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.ListTeacher();
        }

        protected override string GroupName(EnVCTeacher value)
        {
            return string.IsNullOrEmpty(value.MainCourse) ? "（无主授课程）" : value.MainCourse;
        }
    }
}
