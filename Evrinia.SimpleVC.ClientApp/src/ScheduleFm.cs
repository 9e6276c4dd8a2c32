/*
 * Offers one radio button per ScheduleKind value and runs the engine's Schedule for the checked
 * kind on the UI thread. It then writes the outcome into ResultLb and enables OK, which closes the
 * dialog with DialogResult.OK. A run can be repeated, because the run button is enabled again
 * afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 自动排课: runs the engine on the open solution by the chosen ScheduleKind and shows the result;
    /// OK is offered once a run is done.
    /// </summary>
    public class ScheduleFm : Form
    {
        public ScheduleFm()
        {
            InitializeComponent();
            foreach (ScheduleKind kind in Enum.GetValues(typeof(ScheduleKind)))
            {
                RadioButton rb = new RadioButton();
                rb.AutoSize = true;
                // Buttons are stacked 26 pixels apart by the count already added: the third goes
                // at y = 24 + 26 * 2 = 76.
                rb.Location = new Point(16, 24 + 26 * KindGb.Controls.Count);
                rb.Name = kind + "Rb";
                rb.Tag = kind;
                rb.Text = kind.GetDescription();
                // Only the first button added starts checked, so one kind is always selected.
                rb.Checked = KindGb.Controls.Count == 0;
                KindGb.Controls.Add(rb);
            }
        }

        private void RunBtn_Click(object sender, EventArgs e)
        {
            // This default stays only if no button is checked.
            ScheduleKind kind = ScheduleKind.OnlyFailedAct;
            foreach (RadioButton rb in KindGb.Controls)
                if (rb.Checked) kind = (ScheduleKind)rb.Tag;

            // The run holds the UI thread, which the engine's messages to the windows need.
            RunBtn.Enabled = false;
            ResultLb.Text = "正在排课，请稍候....";
            Cursor = Cursors.WaitCursor;
            // Paints the waiting text and cursor before the blocking call starts.
            Refresh();
            KeyText<bool> result = WinFmApp.BizLogic.ScheduleDesign.VcEngine.Schedule(kind);
            Cursor = Cursors.Default;
            // A true Key means every lesson was placed; otherwise the engine's text explains what
            // was left.
            ResultLb.Text = "排课完成，" + (result.Key ? "所有课节均已安排" : result.Text);
            RunBtn.Enabled = true;
            OKBtn.Enabled = true;
        }

        private GroupBox KindGb;
        private Label ResultLb;
        private Button RunBtn;
        private Button OKBtn;
        private Button CancelBtn;

        private void InitializeComponent()
        {
            KindGb = new GroupBox();
            ResultLb = new Label();
            RunBtn = new Button();
            OKBtn = new Button();
            CancelBtn = new Button();
            SuspendLayout();
            KindGb.Location = new Point(12, 12);
            KindGb.Name = "KindGb";
            KindGb.Size = new Size(336, 130);
            KindGb.Text = "排课方式";
            ResultLb.Location = new Point(12, 150);
            ResultLb.Name = "ResultLb";
            ResultLb.Size = new Size(336, 36);
            ResultLb.ForeColor = Color.Blue;
            ResultLb.Text = "选择排课方式，点击<开始排课>";
            RunBtn.Location = new Point(12, 194);
            RunBtn.Name = "RunBtn";
            RunBtn.Size = new Size(96, 25);
            RunBtn.Text = "开始排课";
            RunBtn.Click += new EventHandler(RunBtn_Click);
            OKBtn.DialogResult = DialogResult.OK;
            OKBtn.Enabled = false;
            OKBtn.Location = new Point(192, 194);
            OKBtn.Name = "OKBtn";
            OKBtn.Size = new Size(75, 25);
            OKBtn.Text = "确定";
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.Location = new Point(273, 194);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Size = new Size(75, 25);
            CancelBtn.Text = "取消";
            AcceptButton = OKBtn;
            CancelButton = CancelBtn;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(360, 231);
            Controls.Add(KindGb);
            Controls.Add(ResultLb);
            Controls.Add(RunBtn);
            Controls.Add(OKBtn);
            Controls.Add(CancelBtn);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ScheduleFm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "自动排课";
            ResumeLayout(false);
        }
    }
}
