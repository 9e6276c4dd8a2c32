// Stand-in for the product's server (SimpleVC4WS2): RuleValueMngSvc.asmx, a solution's time rules.
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace SimpleVC4WS2
{
    /// <summary>
    /// Each call replaces one set of EnVCRuleValue rows: an entity's rules, a lesson kind's rules or
    /// the allowed start times of double lessons.
    /// </summary>
    public class RuleValueMngSvc : SvcBase
    {
        private KeyText<bool> Replace(long solutionId, RuleValueItemKind kind, string entityTypeName, long entityId, IEnumerable<EnVCRuleValue> values)
        {
            DataContainerSln d = GetSln(solutionId);
            d.RuleValues.RemoveAll(x => x.Kind == kind && x.EntityTypeName == entityTypeName && x.EntityId == entityId);
            d.RuleValues.AddRange(values);
            return Result(null);
        }

        private static IEnumerable<EnVCRuleValue> Rules(RuleValueItemKind kind, string entityTypeName, long entityId, VcTimeValue<AbsRule>[] values)
        {
            foreach (VcTimeValue<AbsRule> value in values)
                if (value.Value != AbsRule.Common)
                    yield return new EnVCRuleValue { Kind = kind, EntityTypeName = entityTypeName, EntityId = entityId, TimeValue = value.Time.Int32Value, Value = value.Value };
        }

        public KeyText<bool> SetDoubleLessonStartTime(long solutionId, VcTime[] values)
        {
            List<EnVCRuleValue> rows = new List<EnVCRuleValue>();
            foreach (VcTime time in values) rows.Add(new EnVCRuleValue { Kind = RuleValueItemKind.DblLessonActStartTime, TimeValue = time.Int32Value });
            return Replace(solutionId, RuleValueItemKind.DblLessonActStartTime, null, 0, rows);
        }

        /// <summary>
        /// Replaces the rules of the entity (type name as EnVCSquad, and id); Common values are no rule.
        /// </summary>
        public KeyText<bool> SetEntityRule(long solutionId, string entityTypeName, long entityId, VcTimeValue<AbsRule>[] values)
        {
            return Replace(solutionId, RuleValueItemKind.Rule, entityTypeName, entityId, Rules(RuleValueItemKind.Rule, entityTypeName, entityId, values));
        }

        public KeyText<bool> SetLessonKindRule(long solutionId, LessonKind lessonKind, VcTimeValue<AbsRule>[] values)
        {
            RuleValueItemKind kind = lessonKind == LessonKind.Normal ? RuleValueItemKind.NormalLsnRule : RuleValueItemKind.SelfStudyLsnRule;
            return Replace(solutionId, kind, null, 0, Rules(kind, null, 0, values));
        }
    }
}
