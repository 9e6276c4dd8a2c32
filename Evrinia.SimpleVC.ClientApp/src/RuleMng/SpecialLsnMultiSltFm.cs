using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.ClientApp.BaseDataSelect;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// A picker of special lessons, as the base-data multi pickers: Values preselects and holds the
    /// choice; the name query matches the course, class, teacher or room names.
    /// </summary>
    public class SpecialLsnMultiSltFm : MultiSltFm<ViewSquadLesson>
    {
        private static string lastName;

        public SpecialLsnMultiSltFm() : base("特殊课务多选", "_特殊课务", false) { }

        protected override string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        protected override IList<ViewSquadLesson> Query(string name)
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            return WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListSpecialLsnLsn().Select(x => new ViewSquadLesson(dp, x))
                .Where(x => string.IsNullOrEmpty(name) || (x.CourseName + "|" + x.SquadNames + "|" + x.TeacherNames + "|" + x.ClassroomNames).Contains(name)).ToList();
        }
    }
}
