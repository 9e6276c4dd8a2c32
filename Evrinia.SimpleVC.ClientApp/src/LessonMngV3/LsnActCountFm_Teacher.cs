/*
 * Per-teacher lesson counts, each wrapped in EtpTchLsnCountItem, are shown and exported by
 * LsnActCountFm under the title 教师课时统计.
 */
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class LsnActCountFm_Teacher : LsnActCountFm<EtpTchLsnCountItem>
    {
        public LsnActCountFm_Teacher() : base("教师课时统计") { }

        protected override IList<EtpTchLsnCountItem> ListValues()
        {
            return WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListTchLsnCount().Select(x => new EtpTchLsnCountItem(x)).ToList();
        }
    }
}
