/*
 * Borderless, topmost status window that, once shown centered over its parent, paints itself and
 * hands the assigned Squad to the scheduling engine's ScheduleFailActs, passing a callback that
 * closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model;
using System.Windows.Forms;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class SquadScheduleInfoFm : Form
    {
        private Label label1;
        private IContainer components = null;

        public SquadScheduleInfoFm()
        {
            InitializeComponent();
        }
        EnVCSquad SquadBase;
        /// <summary>
        /// Should be set before showing, since the Shown handler passes it straight to the engine.
        /// </summary>
        public EnVCSquad Squad { get => SquadBase; set => SquadBase = value; }
        private void SquadScheduleInfoFm_Shown(object sender, EventArgs e)
        {
            // Forces the label to paint before the engine call starts on the UI thread.
            Refresh();
            Application.DoEvents();
            // This delegate holds the form's only Close call, so closing is left to the engine.
            VoidEvent Notify = delegate 
            {
                Close();
            };
            WinFmApp.BizLogic.ScheduleDesign.VcEngine.ScheduleFailActs(Squad, Notify);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Font = new Font("SimSun", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            label1.ForeColor = Color.Blue;
            label1.Location = new Point(66, 9);
            label1.Name = "label1";
            label1.Size = new Size(153, 19);
            label1.TabIndex = 0;
            label1.Text = "自动排课中....";
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(287, 37);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SquadScheduleInfoFm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "SquadScheduleInfoFm";
            TopMost = true;
            Shown += new EventHandler(SquadScheduleInfoFm_Shown);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
