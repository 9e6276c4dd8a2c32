using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// The time rules of all normal lessons and of all self-study lessons.
    /// </summary>
    public class LessonKindRuleFm : RuleEditFm
    {
        private readonly List<ViewEntityCommon> Kinds = new List<ViewEntityCommon>();

        public LessonKindRuleFm() : base("课务类型规则")
        {
            // KindOf relies on this order: index 0 is Normal and any other index is SelfStudy.
            // Change both together.
            foreach (LessonKind kind in new[] { LessonKind.Normal, LessonKind.SelfStudy })
                Kinds.Add(new ViewEntityCommon { TheTypeText = AbsRuleCommon.GetAbsRuleEntityTypeName(kind), Name = kind.GetDescription() });
        }

        protected override IList<ViewEntityCommon> ListOwners()
        {
            return Kinds;
        }

        private LessonKind KindOf(ViewEntityCommon owner)
        {
            // An owner not in Kinds (index -1) is taken as SelfStudy.
            return Kinds.IndexOf(owner) == 0 ? LessonKind.Normal : LessonKind.SelfStudy;
        }

        /// <summary>
        /// These owners carry no SourceEntity, so their rules go by lesson kind instead of the
        /// default entity rules.
        /// </summary>
        protected override IList<VcTimeValue<AbsRule>> GetRule(ViewEntityCommon owner)
        {
            return WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.GetLessonKindRule(KindOf(owner));
        }

        protected override KeyText<bool> SetRule(ViewEntityCommon owner, IList<VcTimeValue<AbsRule>> values)
        {
            return WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.SetLessonKindRule(KindOf(owner), values);
        }
    }
}
