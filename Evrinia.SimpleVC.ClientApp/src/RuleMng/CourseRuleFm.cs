using System.Collections.Generic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// The time rules of each course.
    /// </summary>
    public class CourseRuleFm : RuleEditFm
    {
        public CourseRuleFm() : base("课程规则") { }

        /// <summary>
        /// Every course is an owner; its rules go through the default GetRule and SetRule on its
        /// SourceEntity.
        /// </summary>
        protected override IList<ViewEntityCommon> ListOwners()
        {
            IDataProviderBaseData baseData = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            List<ViewEntityCommon> list = new List<ViewEntityCommon>();
            foreach (EnVCCourse course in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Query(""))
                list.Add(ViewEntityBuilder.GetViewEntity(baseData, course));
            return list;
        }
    }
}
