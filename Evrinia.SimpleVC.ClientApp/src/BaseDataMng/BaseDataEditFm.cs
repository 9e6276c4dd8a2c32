namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using TorsaRen.Extend;
    using TorsaRen.Extend.ControlEx;
    using Evrinia.K12EM.UICommon;
    using Evrinia.SimpleVC.Model;

    /// <summary>
    /// What the grade, class, course and teacher edit forms share with ClassroomEditFm: labelled
    /// inputs, 保存并新增/确定/取消, and a save that refuses a name another row already has.
    /// </summary>
    public abstract class BaseDataEditFm<T> : Form where T : class, ISlnEntity
    {
        protected readonly TextBox NameTb = new TextBox { Name = "NameTb" };
        protected readonly TextBox SequenceTb = new TextBox { Name = "SequenceTb" };
        protected readonly Button OkBtn = new Button();
        protected readonly Button CancelBtn = new Button();
        protected readonly Button SaveAndAddBtn = new Button();
        private readonly Panel panel1 = new Panel();
        /// <summary>
        /// Y of the next input row: 50 for the first, then 36 lower for each.
        /// </summary>
        private int nextTop = 50;

        protected BaseDataEditFm(string title)
        {
            this.SaveAndAddBtn.Location = new Point(30, 0x12);
            this.SaveAndAddBtn.Name = "SaveAndAddBtn";
            this.SaveAndAddBtn.Size = new Size(0x4b, 0x17);
            this.SaveAndAddBtn.Text = "保存并新增";
            this.SaveAndAddBtn.Click += new EventHandler(this.SaveAndAddBtn_Click);
            this.OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkBtn.DialogResult = DialogResult.OK;
            this.OkBtn.Location = new Point(0x102, 0x12);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new Size(0x42, 0x17);
            this.OkBtn.Text = "确定";
            this.CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.Location = new Point(330, 0x12);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(0x42, 0x17);
            this.CancelBtn.Text = "取消";
            this.panel1.Size = new Size(0x198, 0x35);
            this.panel1.Controls.AddRange(new Control[] { this.SaveAndAddBtn, this.OkBtn, this.CancelBtn });
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.TabIndex = 100;
            // OK and 保存并新增 are re-evaluated on every keystroke in the name.
            this.NameTb.TextChanged += (s, e) => this.SetControlEnabled();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x198, 0x35);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            // Each subclass gets its own type's name rather than the base class's.
            base.Name = GetType().Name;
            this.Text = title;
        }

        public T Value { get; set; }

        /// <summary>
        /// AfterAddValue receives the row Add returned; AfterModityValue receives the row sent to
        /// Modify.
        /// </summary>
        public event EventHandler<EventArgs<T>> AfterAddValue;
        public event EventHandler<EventArgs<T>> AfterModityValue;

        /// <summary>
        /// Adds a labelled input below the previous one; Enter moves on to the next.
        /// </summary>
        protected void AddInput(string label, Control input)
        {
            // The label sits 3 px lower so its text lines up with the input's text.
            base.Controls.Add(new Label { AutoSize = true, Location = new Point(50, this.nextTop + 3), Text = label });
            input.Location = new Point(0x73, this.nextTop);
            input.Size = new Size(0xd1, 0x15);
            // The control count before the input is added sets tab order by AddInput order. With
            // the panel and this label already present, the first input gets 2. The panel's 100
            // keeps the buttons last.
            input.TabIndex = base.Controls.Count;
            input.KeyDown += ExControlTab.EnterKeyDownToNextTab;
            base.Controls.Add(input);
            this.nextTop += 36;
            // Example: after one input nextTop is 86, so the height is 86 + 30 + 53 = 169.
            base.ClientSize = new Size(0x198, this.nextTop + 30 + this.panel1.Height);
        }

        /// <summary>
        /// The row as entered: AutoId 0 when Value is null, so that the save adds it.
        /// </summary>
        protected abstract T GetValue();

        protected abstract void ShowValue(T value);

        protected abstract bool IsExist(T value);

        protected abstract KeyText<T> Add(T value);

        protected abstract KeyText<bool> Modify(T value);

        /// <summary>
        /// Whether the inputs make a row: a name, and what a subclass requires besides.
        /// </summary>
        protected virtual bool IsComplete
        {
            // A name of only spaces counts as empty.
            get { return !string.IsNullOrEmpty(this.NameTb.Text.Trim()); }
        }

        protected long ValueAutoId
        {
            // 0 marks a row not yet saved.
            get { return this.Value == null ? 0L : this.Value.AutoId; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // ShowValue runs only when editing. For a new row the inputs start empty.
            if (this.Value != null) this.ShowValue(this.Value);
            this.SetControlEnabled();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a duplicate name keeps the form open, with what was entered.
            if (this.DialogResult == DialogResult.OK) e.Cancel = null == this.Save();
            base.OnFormClosing(e);
        }

        protected void SetControlEnabled()
        {
            this.OkBtn.Enabled = this.IsComplete;
            this.SaveAndAddBtn.Enabled = this.OkBtn.Enabled;
        }

        private void SaveAndAddBtn_Click(object sender, EventArgs e)
        {
            // Save returns null only for a duplicate name.
            if (this.Save() == null) return;
            // The next save adds; the lists' choices stay for the next row.
            this.Value = null;
            // Only TextBoxes placed directly on the form are cleared; inputs inside other
            // containers keep their text.
            foreach (Control control in base.Controls)
            {
                if (control is TextBox) control.Text = null;
            }
            this.NameTb.Focus();
        }

        private T Save()
        {
            T value = this.GetValue();
            // IsExist receives the row with its AutoId. It must not count the edited row itself,
            // or saving an unrenamed row would always be refused.
            if (this.IsExist(value))
            {
                ExUI.ShowErrInfo("名称重复，请重新输入");
                this.NameTb.SelectAll();
                this.NameTb.Focus();
                return null;
            }
            // AutoId 0 means the row is new and is added. Any other value modifies that row.
            if (value.AutoId == 0L)
            {
                KeyText<T> text = this.Add(value);
                // Add reports failure with a null Key and its reason in Text.
                if (text.Key != null) this.AfterAddValue?.Invoke(this, new EventArgs<T>(text.Key));
                else ExUI.ShowErrInfo("新增失败，信息：" + text.Text);
            }
            else
            {
                KeyText<bool> result = this.Modify(value);
                if (result.Key) this.AfterModityValue?.Invoke(this, new EventArgs<T>(value));
                else ExUI.ShowErrInfo("修改失败，信息：" + result.Text);
            }
            // The row is returned even when Add or Modify reported an error, so the form still
            // closes or clears after the message.
            return value;
        }
    }
}
