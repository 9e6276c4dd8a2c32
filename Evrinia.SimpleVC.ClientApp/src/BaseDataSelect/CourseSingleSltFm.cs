/*
 * Course single-select on SingleSltFm: searches go to CourseMng.Query, and LastName is stored in
 * the static BaseDataSelectCommon.LastCourseName, so it outlives each form instance.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    public class CourseSingleSltFm : SingleSltFm<EnVCCourse>
    {
        public CourseSingleSltFm() : base("课程单选", "_课程", false) { }

        protected override string LastName
        {
            get { return BaseDataSelectCommon.LastCourseName; }
            set { BaseDataSelectCommon.LastCourseName = value; }
        }

        protected override IList<EnVCCourse> Query(string name)
        {
            return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Query(name);
        }
    }
}
