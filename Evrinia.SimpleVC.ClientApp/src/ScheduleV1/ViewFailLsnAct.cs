/*
 * Adds a failure cause to the squad lesson activity view and shows that cause's description text
 * in a grid column titled 原因 at sequence 20.
 */
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class ViewFailLsnAct: ViewSquadLessonAct
    {
        /// <summary>
        /// Only the FailedCause setter assigns this, since the constructor passes everything to the
        /// base.
        /// </summary>
        private FailedCause failedCause;
        public ViewFailLsnAct(IDataProviderBaseData baseDataCnt, EnVCLessonActEgn lsnAct)
            : base(baseDataCnt, lsnAct)
        {
        }

        /// <summary>
        /// 原因。
        /// </summary>
        [GridBindColumn(Title = "原因", Sequence = 20)]
        public string FailedCauseText
        {
            get 
            {
                // Computed on every read from the current FailedCause, so the column follows later
                // changes; this property has no setter.
                return this.FailedCause.GetDescription();
            }
        }

        /// <summary>
        /// 原因。
        /// </summary>
        public FailedCause FailedCause
        {
            get { return this.failedCause; }
            set { this.failedCause = value; }
        }
    }
}
