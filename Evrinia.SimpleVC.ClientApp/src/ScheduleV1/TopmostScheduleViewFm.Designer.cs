namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    partial class TopmostScheduleViewFm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.techerDataGrid1 = new TeacherScheduleViewGrid();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(347, 32);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "浮动课表";
            // 
            // techerDataGrid1
            // 
            this.techerDataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.techerDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.techerDataGrid1.Location = new System.Drawing.Point(0, 32);
            this.techerDataGrid1.Name = "techerDataGrid1";
            this.techerDataGrid1.Size = new System.Drawing.Size(347, 220);
            this.techerDataGrid1.TabIndex = 0;
            // 
            // TopmostScheduleViewFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 252);
            this.Controls.Add(this.techerDataGrid1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 224);
            this.Name = "TopmostScheduleViewFm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "浮动课表";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TopmostScheduleFm_Load);
            this.TextChanged += new System.EventHandler(this.TopmostScheduleFm_TextChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TeacherScheduleViewGrid techerDataGrid1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
    }
}
