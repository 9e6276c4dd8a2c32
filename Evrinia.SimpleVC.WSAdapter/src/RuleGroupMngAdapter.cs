namespace Evrinia.SimpleVC.WSAdapter
{
    using System.Collections.Generic;
    using TorsaRen.Extend;
    using TorsaRen.Framework.WSModelConvert;

    /// <summary>
    /// Adds, modifies and removes rule groups and sets their members at the server.
    /// </summary>
    public class RuleGroupMngAdapter
    {
        private WSAdapterImpl ThisModule;
        private RuleGroupMngRef.RuleGroupMngSvc svc;

        protected IWSModelConverter LocalRemote { get; private set; }

        internal RuleGroupMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new WSModelConverterImpl();
        }

        private RuleGroupMngRef.RuleGroupMngSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new RuleGroupMngRef.RuleGroupMngSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        private RuleGroupMngRef.EnVCRuleGroup ToRemote(Model.EnVCRuleGroup value)
        {
            return LocalRemote.Convert<Model.EnVCRuleGroup, RuleGroupMngRef.EnVCRuleGroup>(value);
        }

        private KeyText<bool> ToLocal(RuleGroupMngRef.KeyTextOfBoolean value)
        {
            return LocalRemote.Convert<RuleGroupMngRef.KeyTextOfBoolean, KeyText<bool>>(value);
        }

        /// <summary>
        /// The stored group with its AutoId, or null and the reason.
        /// </summary>
        public KeyText<Model.EnVCRuleGroup> AddGroup(Model.EnVCRuleGroup value)
        {
            return LocalRemote.Convert<RuleGroupMngRef.KeyTextOfEnVCRuleGroup, KeyText<Model.EnVCRuleGroup>>(GetSvc().AddGroup(ToRemote(value)));
        }

        public KeyText<bool> ModifyGroup(Model.EnVCRuleGroup value)
        {
            return ToLocal(GetSvc().ModifyGroup(ToRemote(value)));
        }

        /// <summary>
        /// Removes the group with its members and rules.
        /// </summary>
        public KeyText<bool> RemoveGroup(Model.EnVCRuleGroup value)
        {
            return ToLocal(GetSvc().RemoveGroup(ToRemote(value)));
        }

        /// <summary>
        /// Replaces the group's members with the list (null or empty for none).
        /// </summary>
        public KeyText<bool> SetMembers(Model.EnVCRuleGroup group, IList<Model.EnVCRuleGroupMember> values)
        {
            var members = LocalRemote.ToArray<Model.EnVCRuleGroupMember, RuleGroupMngRef.EnVCRuleGroupMember>(values);
            return ToLocal(GetSvc().SetMembers(ToRemote(group), members));
        }
    }
}
