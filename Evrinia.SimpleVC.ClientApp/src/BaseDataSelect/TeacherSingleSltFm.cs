/*
 * The single-row counterpart of TeacherMultiSltFm: it uses the same teacher panel and the same
 * course-filtered query. It also forwards MainCourse to MainCourseOfQuery, which OnLoad reads, so
 * MainCourse must be set before showing. Both teacher pickers share LastTeacherName, so a name
 * typed in one returns in the other.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    public class TeacherSingleSltFm : SingleSltFm<EnVCTeacher>
    {
        public TeacherSingleSltFm() : base("教师单选", "_教师", true) { }

        /// <summary>
        /// The course whose teachers the query may be narrowed to.
        /// </summary>
        public EnVCCourse MainCourse
        {
            get { return MainCourseOfQuery; }
            set { MainCourseOfQuery = value; }
        }

        protected override string LastName
        {
            get { return BaseDataSelectCommon.LastTeacherName; }
            set { BaseDataSelectCommon.LastTeacherName = value; }
        }

        protected override IList<EnVCTeacher> Query(string name)
        {
            return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Query(name, CourseFilter);
        }
    }
}
