/*
 * Describes one source of a lesson-activity clash: a sequence string, the clash kind, and the
 * clashing act and entity, all freely settable.
 */
using Evrinia.K12EM.Model;

namespace Evrinia.SimpleVC.Model
{
    public class VcLsnActClashSourceItem
    {
        private string seqValue;
        /// <summary>
        /// 序列号
        /// </summary>
        public string Sequence
        {
            get { return seqValue; }
            set { seqValue = value; }
        }

        public ClashKind ClashKind;
        public EnVCLessonActEgn ClashAct;
        public ISlnEntity ClashEntity;
    }
}
