namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    using System;
    using System.Windows.Forms;
    using TorsaRen.Extend;

    /// <summary>
    /// A group of classes, courses, teachers or classrooms; its kind is chosen when it is added.
    /// </summary>
    public class GroupEditFm_BaseData : GroupEditFm
    {
        private readonly ComboBox KindCb = new ComboBox { Name = "KindCb", DropDownStyle = ComboBoxStyle.DropDownList };

        public GroupEditFm_BaseData() : base("基础数据分组编辑")
        {
            // The kinds but the last, special lessons, which have their own groups.
            for (int i = 0; i < ViewRuleGroupBag.MemberKinds.Count - 1; i++)
                this.KindCb.Items.Add(ViewRuleGroupBag.MemberKinds[i]);
            this.KindCb.SelectedIndex = 0;
            this.AddInput("成员类型：", this.KindCb);
        }

        protected override string EntityTypeName
        {
            get { return ((KeyText<string>)this.KindCb.SelectedItem).Key; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Members stay of the kind the group was added with.
            if (this.Value != null)
            {
                this.KindCb.SelectedIndex = SGLinq.IndexOf(ViewRuleGroupBag.MemberKinds, x => x.Key == this.Value.EntityTypeName);
                this.KindCb.Enabled = false;
            }
            base.OnLoad(e);
        }
    }
}
