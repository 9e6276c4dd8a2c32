/*
 * Turns each line of the text box into a teacher when the form closes with OK: the first piece is
 * the name, and the second, if present, is the main course. Each teacher is set to the current
 * solution, checked with IsExist and added through TeacherMng. The number added is shown at the
 * end.
 */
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
    /// Adds the teachers typed or pasted one a line: the name, then the main course if any.
    /// </summary>
    public class TeacherWizardFm : Form
    {
        private Label label1;
        private TextBox NamesTb;
        private Panel panel1;
        private Button OkBtn;
        private Button CancelBtn;

        public TeacherWizardFm()
        {
            this.InitializeComponent();
        }

        private void TeacherWizardFm_Load(object sender, EventArgs e)
        {
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void TeacherWizardFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK) return;

            // Blank lines and teachers whose name is taken are skipped.
            int count = 0;
            foreach (string line in this.NamesTb.Lines)
            {
                // Splits on space, tab, ASCII comma, full-width comma and full-width space,
                // dropping empty pieces; "A， 语文  x" gives A, 语文 and x, and any pieces after the
                // second are ignored.
                string[] parts = line.Split(new char[] { ' ', '\t', ',', '，', '　' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                EnVCTeacher teacher = new EnVCTeacher
                {
                    SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                    Name = parts[0],
                    MainCourse = parts.Length > 1 ? parts[1] : null
                };
                if (WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.IsExist(teacher)) continue;
                // Only a non-null Key from Add is counted.
                if (WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Add(teacher).Key != null) count++;
            }
            ExUI.ShowInfo("成功增加教师数据 " + count + "条");
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.NamesTb = new TextBox();
            this.panel1 = new Panel();
            this.CancelBtn = new Button();
            this.OkBtn = new Button();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.label1.Dock = DockStyle.Top;
            this.label1.Size = new Size(348, 24);
            this.label1.Text = "每行一位教师：姓名，其后可加主授课程，如“张三 语文”";
            this.NamesTb.AcceptsReturn = true;
            this.NamesTb.Dock = DockStyle.Fill;
            this.NamesTb.Multiline = true;
            this.NamesTb.Name = "NamesTb";
            this.NamesTb.ScrollBars = ScrollBars.Vertical;
            this.NamesTb.TabIndex = 0;
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Size = new Size(348, 66);
            this.CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.Location = new Point(260, 23);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(75, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "取消";
            this.OkBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkBtn.DialogResult = DialogResult.OK;
            this.OkBtn.Location = new Point(170, 23);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new Size(75, 23);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "确定";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(354, 383);
            base.Controls.Add(this.NamesTb);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "TeacherWizardFm";
            base.Padding = new Padding(3);
            this.Text = "向导－添加教师";
            base.FormClosing += new FormClosingEventHandler(this.TeacherWizardFm_FormClosing);
            base.Load += new EventHandler(this.TeacherWizardFm_Load);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
