namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using TorsaRen.Extend;
    using TorsaRen.Extend.ControlEx;
    using Evrinia.K12EM.UICommon;
    using Evrinia.SimpleVC.Model;

    /// <summary>
    /// The editor of a group's name and order: on OK it hands the group to AddValue (Value null) or
    /// ModityValue, unless RuleGroupIsExist finds the name taken; GroupMngFmV3 saves it.
    /// </summary>
    public abstract class GroupEditFm : Form
    {
        protected readonly TextBox NameTb = new TextBox { Name = "NameTb" };
        protected readonly TextBox SequenceTb = new TextBox { Name = "SequenceTb" };
        protected readonly Button OkBtn = new Button();
        protected readonly Button CancelBtn = new Button();
        private readonly Panel panel1 = new Panel();
        /// <summary>
        /// The y of the next input row; each AddInput moves it down by 36.
        /// </summary>
        private int nextTop = 30;

        protected GroupEditFm(string title)
        {
            this.OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkBtn.DialogResult = DialogResult.OK;
            this.OkBtn.Location = new Point(258, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new Size(66, 23);
            this.OkBtn.Text = "确定";
            this.CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.Location = new Point(330, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(66, 23);
            this.CancelBtn.Text = "取消";
            this.panel1.Size = new Size(408, 53);
            this.panel1.Controls.AddRange(new Control[] { this.OkBtn, this.CancelBtn });
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.TabIndex = 100;
            // OK is enabled only while the name has a character other than white space.
            this.NameTb.TextChanged += (s, e) => this.OkBtn.Enabled = this.NameTb.Text.Trim().Length > 0;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // Each subclass gets its own form name.
            this.Name = GetType().Name;
            this.Text = title;
            // The order of these calls sets both the rows' order and the tab order.
            this.AddInput("名称：", this.NameTb);
            this.AddInput("次序：", this.SequenceTb);
        }

        /// <summary>
        /// The group edited; null adds one.
        /// </summary>
        public EnVCRuleGroup Value { get; set; }

        public EventHandler<EventArgs<EnVCRuleGroup>> AddValue { get; set; }

        public EventHandler<EventArgs<EnVCRuleGroup>> ModityValue { get; set; }

        public dlgRuleGroupIsExist RuleGroupIsExist { get; set; }

        /// <summary>
        /// The kind of the members of a new group.
        /// </summary>
        protected abstract string EntityTypeName { get; }

        protected void AddInput(string label, Control input)
        {
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(50, this.nextTop + 3), Text = label });
            input.Location = new Point(115, this.nextTop);
            input.Size = new Size(209, 21);
            // The count includes panel1 and every label, so the indices grow with the order of
            // adding. For example, NameTb gets 2 and SequenceTb gets 4, both below the buttons'
            // panel at 100.
            input.TabIndex = this.Controls.Count;
            input.KeyDown += ExControlTab.EnterKeyDownToNextTab;
            this.Controls.Add(input);
            this.nextTop += 36;
            // Sized to fit the rows. After the two inputs, nextTop is 30 + 72 = 102, so the height
            // is 102 + 20 + 53 = 175.
            this.ClientSize = new Size(408, this.nextTop + 20 + this.panel1.Height);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (this.Value != null)
            {
                this.NameTb.Text = this.Value.Name;
                this.SequenceTb.Text = this.Value.Sequence;
            }
            // Needed here because a new group's empty name raises no TextChanged, and OK must
            // start disabled.
            this.OkBtn.Enabled = this.NameTb.Text.Trim().Length > 0;
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // A copy, so that the row keeps its group until the edit is handed on.
                EnVCRuleGroup value = new EnVCRuleGroup
                {
                    AutoId = this.Value == null ? 0L : this.Value.AutoId,
                    SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                    Name = this.NameTb.Text.Trim(),
                    Sequence = this.SequenceTb.Text,
                    EntityTypeName = this.Value == null ? this.EntityTypeName : this.Value.EntityTypeName
                };
                // A name kept is not checked: an unsaved group would find itself.
                bool renamed = this.Value == null || this.Value.Name != value.Name;
                // With no RuleGroupIsExist set, no name is checked.
                if (renamed && this.RuleGroupIsExist != null && this.RuleGroupIsExist(value))
                {
                    ExUI.ShowErrInfo("名称重复，请重新输入");
                    this.NameTb.SelectAll();
                    this.NameTb.Focus();
                    // The dialog stays open and neither AddValue nor ModityValue is called.
                    e.Cancel = true;
                }
                else if (this.Value == null) this.AddValue?.Invoke(this, new EventArgs<EnVCRuleGroup>(value));
                else this.ModityValue?.Invoke(this, new EventArgs<EnVCRuleGroup>(value));
            }
            base.OnFormClosing(e);
        }
    }
}
