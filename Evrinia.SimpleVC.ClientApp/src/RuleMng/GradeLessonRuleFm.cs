using System.Collections.Generic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// The time rules of each grade lesson (a course in a grade).
    /// </summary>
    public class GradeLessonRuleFm : RuleEditFm
    {
        public GradeLessonRuleFm() : base("年级课务规则") { }

        protected override IList<ViewEntityCommon> ListOwners()
        {
            IDataProviderBaseData baseData = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            List<ViewEntityCommon> list = new List<ViewEntityCommon>();
            foreach (EnVCGradeLesson lesson in WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListGradeLesson())
                list.Add(ViewEntityBuilder.GetViewEntity(baseData, lesson));
            return list;
        }
    }
}
