/*
 * Per-class lesson counts, each wrapped in EtpSqdLsnCountItem, are shown and exported by
 * LsnActCountFm under the title 班级课时统计.
 */
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class LsnActCountFm_Squad : LsnActCountFm<EtpSqdLsnCountItem>
    {
        public LsnActCountFm_Squad() : base("班级课时统计") { }

        protected override IList<EtpSqdLsnCountItem> ListValues()
        {
            return WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListSqdLsnCount().Select(x => new EtpSqdLsnCountItem(x)).ToList();
        }
    }
}
