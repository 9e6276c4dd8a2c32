// Stand-in for the product's server (SimpleVC4WS2): RuleGroupMngSvc.asmx, rule groups and their members.
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace SimpleVC4WS2
{
    /// <summary>
    /// A group's name is unique among the groups of its entity type in a solution.
    /// </summary>
    public class RuleGroupMngSvc : SvcBase
    {
        private static string Check(DataContainerSln d, EnVCRuleGroup value)
        {
            if (string.IsNullOrEmpty(value.Name == null ? null : value.Name.Trim())) return "名称不可为空";
            if (d.RuleGroups.Exists(x => x.AutoId != value.AutoId && x.EntityTypeName == value.EntityTypeName && x.Name == value.Name)) return "名称重复: " + value.Name;
            return null;
        }

        public KeyText<EnVCRuleGroup> AddGroup(EnVCRuleGroup value)
        {
            DataContainerSln d = GetSln(value.SolutionId);
            string error = Check(d, value);
            if (error != null) return new KeyText<EnVCRuleGroup>(null, error);
            value.AutoId = NewId();
            d.RuleGroups.Add(value);
            return new KeyText<EnVCRuleGroup>(value);
        }

        /// <summary>
        /// Saves the name and sequence.
        /// </summary>
        public KeyText<bool> ModifyGroup(EnVCRuleGroup value)
        {
            DataContainerSln d = GetSln(value.SolutionId);
            EnVCRuleGroup group = d.RuleGroups.Find(x => x.AutoId == value.AutoId);
            string error = group == null ? "分组不存在" : Check(d, value);
            if (error != null) return Result(error);
            group.Name = value.Name;
            group.Sequence = value.Sequence;
            return Result(null);
        }

        /// <summary>
        /// Removes the group with its members and rules.
        /// </summary>
        public KeyText<bool> RemoveGroup(EnVCRuleGroup value)
        {
            DataContainerSln d = GetSln(value.SolutionId);
            d.RuleGroups.RemoveAll(x => x.AutoId == value.AutoId);
            d.RuleGroupMembers.RemoveAll(x => x.RuleGroupId == value.AutoId);
            SlnData.RemoveRefs(d, value.AutoId);
            return Result(null);
        }

        /// <summary>
        /// Replaces the group's members.
        /// </summary>
        public KeyText<bool> SetMembers(EnVCRuleGroup group, EnVCRuleGroupMember[] values)
        {
            DataContainerSln d = GetSln(group.SolutionId);
            if (!d.RuleGroups.Exists(x => x.AutoId == group.AutoId)) return Result("分组不存在");
            d.RuleGroupMembers.RemoveAll(x => x.RuleGroupId == group.AutoId);
            foreach (EnVCRuleGroupMember value in values)
            {
                value.SolutionId = group.SolutionId;
                value.RuleGroupId = group.AutoId;
                d.RuleGroupMembers.Add(value);
            }
            return Result(null);
        }
    }
}
