/*
 * A dialog for adding or editing one classroom in the current schedule solution. When it loads, it
 * fills the type list and copies any existing Value into the fields. Changes to the name and the
 * type re-check whether saving is allowed. Closing with OK, or clicking save-and-add, calls Save.
 * Save builds an entity from the fields, rejects a duplicate name, and then adds or modifies it
 * through the business layer. On success it raises the matching event.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using TorsaRen.Extend;
    using TorsaRen.Extend.ControlEx;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Evrinia.K12EM.UICommon;
    using Evrinia.SimpleVC.Model;

    public class ClassroomEditFm : Form
    {
        private Container components = null;
        private Label label1;
        private TextBox NameTb;
        private TextBox InfoTb;
        private Label label3;
        private ComboBox KindCb;
        private Panel panel1;
        protected Button OkBtn;
        protected Button CancelBtn;
        protected Button SaveAndAddBtn;
        private TextBox SequenceTb;
        private Label label2;
		private TextBox textBox5;

        public ClassroomEditFm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This runs on every close, but only an OK result triggers a save. Any other result closes
        /// the form without saving.
        /// </summary>
        private void ClassroomEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // Closing with OK is cancelled only when Save returns null, which happens on a
                // duplicate name or a failed save, so the user can fix the name or retry without
                // losing the other fields.
                e.Cancel = null == this.Save();
            }
        }

        /// <summary>
        /// Setting the name text and the selected index raises the handlers wired to
        /// SetControlEnabled. The explicit call at the end still runs, so the buttons are correct
        /// when Value is null and no field changed.
        /// </summary>
        private void ClassroomEditFm_Load(object sender, EventArgs e)
        {
            this.NameTb.KeyDown += ExControlTab.EnterKeyDownToNextTab;
            this.SequenceTb.KeyDown += ExControlTab.EnterKeyDownToNextTab;
            this.KindCb.KeyDown += ExControlTab.EnterKeyDownToNextTab;

            // GetValue casts SelectedItem to KeyText<ClassroomType>, so every item added here must
            // be of that type.
            this.KindCb.Items.AddRange(ExEnum.ListDescription(new ClassroomType[1]).ToArray());
            if (this.Value != null)
            {
                this.NameTb.Text = this.Value.Name;
                this.SequenceTb.Text = this.Value.Sequence;
                this.KindCb.SelectedIndex = ExComboBox.FindKeyTextItem(this.KindCb.Items, this.Value.TheType);
            }
            this.SetControlEnabled();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        /// <summary>
        /// The name is trimmed, but the sequence is kept as typed and may be empty.
        /// </summary>
        private EnVCClassroom GetValue()
        {
            // AutoId is carried over from Value so that Save can tell a modify from an add.
            // SolutionId always comes from the current solution, not from Value.
            return new EnVCClassroom
            {
                AutoId = this.Value == null ? 0L : this.Value.AutoId,
                SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                Name = this.NameTb.Text.Trim(),
                Sequence = this.SequenceTb.Text,
                TheType = (this.KindCb.SelectedItem as KeyText<ClassroomType>).Key
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Name text changes and type selection changes both go to NameTb_TextChanged. OkBtn and
        /// CancelBtn set DialogResult, so clicking them closes the form when it is shown with
        /// ShowDialog. InfoTb and textBox5 are read-only, borderless text that is skipped by
        /// tabbing.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.NameTb = new TextBox();
            this.label3 = new Label();
            this.KindCb = new ComboBox();
            this.panel1 = new Panel();
            this.SaveAndAddBtn = new Button();
            this.CancelBtn = new Button();
            this.OkBtn = new Button();
            this.SequenceTb = new TextBox();
            this.label2 = new Label();
            this.InfoTb = new TextBox();
            this.textBox5 = new TextBox();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(50, 53);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称：";
            this.NameTb.Location = new Point(0x73, 50);
            this.NameTb.Name = "NameTb";
            this.NameTb.Size = new Size(0xd1, 0x15);
            this.NameTb.TabIndex = 0;
            this.NameTb.TextChanged += new EventHandler(this.NameTb_TextChanged);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(50, 0x7d);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x29, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "类型：";
            this.KindCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.KindCb.FormattingEnabled = true;
            this.KindCb.Location = new Point(0x73, 0x7a);
            this.KindCb.Name = "KindCb";
            this.KindCb.Size = new Size(0xd1, 20);
            this.KindCb.TabIndex = 2;
            this.KindCb.SelectedIndexChanged += new EventHandler(this.NameTb_TextChanged);
            this.panel1.Controls.Add(this.SaveAndAddBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 0x111);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x198, 0x35);
            this.panel1.TabIndex = 15;
            this.SaveAndAddBtn.Location = new Point(30, 0x12);
            this.SaveAndAddBtn.Name = "SaveAndAddBtn";
            this.SaveAndAddBtn.Size = new Size(0x4b, 0x17);
            this.SaveAndAddBtn.TabIndex = 3;
            this.SaveAndAddBtn.Text = "保存并新增";
            this.SaveAndAddBtn.UseVisualStyleBackColor = true;
            this.SaveAndAddBtn.Click += new EventHandler(this.SaveAndAddBtn_Click);
            this.CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.Location = new Point(330, 0x12);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(0x42, 0x17);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkBtn.DialogResult = DialogResult.OK;
            this.OkBtn.Location = new Point(0x102, 0x12);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new Size(0x42, 0x17);
            this.OkBtn.TabIndex = 4;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.SequenceTb.Location = new Point(0x73, 0x56);
            this.SequenceTb.Name = "SequenceTb";
            this.SequenceTb.Size = new Size(0xa8, 0x15);
            this.SequenceTb.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(50, 0x59);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x29, 12);
            this.label2.TabIndex = 0x1b;
            this.label2.Text = "次序：";
            this.InfoTb.BackColor = SystemColors.Control;
            this.InfoTb.BorderStyle = BorderStyle.None;
            this.InfoTb.Font = new Font("SimSun", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.InfoTb.ForeColor = Color.Blue;
            this.InfoTb.Location = new Point(0x19, 0xad);
            this.InfoTb.Multiline = true;
            this.InfoTb.Name = "InfoTb";
            this.InfoTb.ReadOnly = true;
            this.InfoTb.Size = new Size(0x173, 0x51);
            this.InfoTb.TabIndex = 0;
            this.InfoTb.TabStop = false;
            this.InfoTb.Text = "共享教室: 允许同时上不同的课，如体育场\r\n\r\n专业教室: 同时只能上一门课包括合班课，如实验室\r\n\r\n班级自有的教室不用输入，因为不存在冲突，不需要关注";
            this.textBox5.BackColor = SystemColors.Control;
            this.textBox5.BorderStyle = BorderStyle.None;
            this.textBox5.Font = new Font("SimSun", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.textBox5.ForeColor = Color.Blue;
            this.textBox5.Location = new Point(0x121, 0x58);
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new Size(0x23, 0x10);
            this.textBox5.TabIndex = 28;
            this.textBox5.TabStop = false;
            this.textBox5.Text = "可空";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x198, 0x146);
            base.Controls.Add(this.textBox5);
            base.Controls.Add(this.InfoTb);
            base.Controls.Add(this.SequenceTb);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.KindCb);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.NameTb);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new Size(378, 0x15f);
            base.Name = "ClassroomEditFm";
            this.Text = "教学场地编辑";
            base.FormClosing += new FormClosingEventHandler(this.ClassroomEditFm_FormClosing);
            base.Load += new EventHandler(this.ClassroomEditFm_Load);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// This one handler serves both the name box and the type list, so either change re-checks
        /// the buttons.
        /// </summary>
        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            this.SetControlEnabled();
        }

        /// <summary>
        /// Unlike OK, this keeps the form open after a successful save.
        /// </summary>
        private void SaveAndAddBtn_Click(object sender, EventArgs e)
        {
            EnVCClassroom classroom = this.Save();
            if (classroom != null)
            {
                // Clearing Value makes the next save an add rather than another modify of this
                // entry. The type selection stays, so the next entry keeps the same type.
                this.Value = null;
                this.NameTb.Text = null;
                this.SequenceTb.Text = null;
                this.NameTb.Focus();
            }
        }

        /// <summary>
        /// Returns the saved entity, or null after showing an error. Both callers treat null as
        /// "stay on the form".
        /// </summary>
        private EnVCClassroom Save()
        {
            EnVCClassroom classroom = this.GetValue();
            // The duplicate-name check runs before any add or modify, so nothing is written when
            // the name clashes.
            if (WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.IsExist(classroom))
            {
                ExUI.ShowErrInfo("名称重复，请重新输入");
                this.NameTb.SelectAll();
                this.NameTb.Focus();
                return null;
            }
            // An AutoId of 0 marks a new entry, because GetValue uses 0 when Value is null.
            if (classroom.AutoId == 0L)
            {
                KeyText<EnVCClassroom> text = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Add(classroom);
                if (text.Key != null)
                {
                    // Subscribers receive the entity returned by Add. For an add, Save itself
                    // returns the locally built object, whose AutoId is still 0.
                    this.AfterAddValue(null, new EventArgs<EnVCClassroom>(text.Key));
                }
                else
                {
                    ExUI.ShowErrInfo("新增失败，信息：" + text.Text);
                    return null;
                }
            }
            else
            {
                KeyText<bool> result = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Modify(classroom);
                if (result.Key)
                {
                    // For a modify, subscribers receive the same object that Save returns.
                    this.AfterModityValue(null, new EventArgs<EnVCClassroom>(classroom));
                }
                else
                {
                    ExUI.ShowErrInfo("修改失败，信息：" + result.Text);
                    return null;
                }
            }
            return classroom;
        }

        private void SetControlEnabled()
        {
            // GetValue reads Key from the selected type, so both save buttons stay disabled until
            // a type is chosen and the name is not blank.
            this.OkBtn.Enabled = !string.IsNullOrEmpty(this.NameTb.Text.Trim()) && (this.KindCb.SelectedIndex >= 0);
            this.SaveAndAddBtn.Enabled = this.OkBtn.Enabled;
        }

        /// <summary>
        /// Null means a new entry. A non-null value pre-fills the fields and supplies the AutoId
        /// for a modify.
        /// </summary>
        public EnVCClassroom Value { get; set; }

        /// <summary>
        /// Both events are raised with a null sender and carry the saved classroom in their
        /// arguments.
        /// </summary>
        public event EventHandler<EventArgs<EnVCClassroom>> AfterAddValue;
        public event EventHandler<EventArgs<EnVCClassroom>> AfterModityValue;
    }
}
