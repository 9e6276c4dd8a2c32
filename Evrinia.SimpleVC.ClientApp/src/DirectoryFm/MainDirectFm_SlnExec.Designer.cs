namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    partial class MainDirectFm_SlnExec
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDirectFm_SlnExec));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.RuleMngPb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.LessonMngPb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.BaseDataMngPb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TermMngPb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.AutoSchedulePb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.CourseRulePb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.HelpPb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ProcMngPb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.SystemSetupPb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.TsWebPb = new TorsaRen.Extend.ControlEx.PictureButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RuleMngPb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LessonMngPb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseDataMngPb)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TermMngPb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoSchedulePb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CourseRulePb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPb)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProcMngPb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SystemSetupPb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TsWebPb)).BeginInit();
            this.SuspendLayout();
            // 
            // CloseBtn
            // 
            this.CloseBtn.Location = new System.Drawing.Point(639, 25);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.RuleMngPb);
            this.groupBox2.Controls.Add(this.LessonMngPb);
            this.groupBox2.Controls.Add(this.BaseDataMngPb);
            this.groupBox2.Location = new System.Drawing.Point(62, 213);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(611, 157);
            this.groupBox2.TabIndex = 109;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "调代停补管理";
            // 
            // RuleMngPb
            // 
            this.RuleMngPb.BackColor = System.Drawing.Color.Transparent;
            this.RuleMngPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.RuleMngPb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RuleMngPb.Image = ((System.Drawing.Image)(resources.GetObject("RuleMngPb.Image")));
            this.RuleMngPb.Location = new System.Drawing.Point(450, 28);
            this.RuleMngPb.Name = "RuleMngPb";
            this.RuleMngPb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.RuleMngPb.Size = new System.Drawing.Size(100, 92);
            this.RuleMngPb.TabIndex = 88;
            this.RuleMngPb.TabStop = false;
            this.RuleMngPb.Text = "规则管理";
            this.RuleMngPb.TextColor = System.Drawing.Color.Black;
            // 
            // LessonMngPb
            // 
            this.LessonMngPb.BackColor = System.Drawing.Color.Transparent;
            this.LessonMngPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.LessonMngPb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LessonMngPb.Image = ((System.Drawing.Image)(resources.GetObject("LessonMngPb.Image")));
            this.LessonMngPb.Location = new System.Drawing.Point(237, 28);
            this.LessonMngPb.Name = "LessonMngPb";
            this.LessonMngPb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.LessonMngPb.Size = new System.Drawing.Size(100, 92);
            this.LessonMngPb.TabIndex = 82;
            this.LessonMngPb.TabStop = false;
            this.LessonMngPb.Text = "课务安排";
            this.LessonMngPb.TextColor = System.Drawing.Color.Black;
            // 
            // BaseDataMngPb
            // 
            this.BaseDataMngPb.BackColor = System.Drawing.Color.Transparent;
            this.BaseDataMngPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BaseDataMngPb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BaseDataMngPb.Image = ((System.Drawing.Image)(resources.GetObject("BaseDataMngPb.Image")));
            this.BaseDataMngPb.Location = new System.Drawing.Point(24, 28);
            this.BaseDataMngPb.Name = "BaseDataMngPb";
            this.BaseDataMngPb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.BaseDataMngPb.Size = new System.Drawing.Size(100, 92);
            this.BaseDataMngPb.TabIndex = 87;
            this.BaseDataMngPb.TabStop = false;
            this.BaseDataMngPb.Text = "基础数据";
            this.BaseDataMngPb.TextColor = System.Drawing.Color.Black;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.TermMngPb);
            this.groupBox1.Controls.Add(this.AutoSchedulePb);
            this.groupBox1.Controls.Add(this.CourseRulePb);
            this.groupBox1.Location = new System.Drawing.Point(62, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(611, 157);
            this.groupBox1.TabIndex = 108;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "学期管理";
            // 
            // TermMngPb
            // 
            this.TermMngPb.BackColor = System.Drawing.Color.Transparent;
            this.TermMngPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.TermMngPb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TermMngPb.Image = ((System.Drawing.Image)(resources.GetObject("TermMngPb.Image")));
            this.TermMngPb.InitialImage = null;
            this.TermMngPb.Location = new System.Drawing.Point(24, 28);
            this.TermMngPb.Name = "TermMngPb";
            this.TermMngPb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.TermMngPb.Size = new System.Drawing.Size(100, 92);
            this.TermMngPb.TabIndex = 92;
            this.TermMngPb.TabStop = false;
            this.TermMngPb.Text = "新建学期";
            this.TermMngPb.TextColor = System.Drawing.Color.Black;
            // 
            // AutoSchedulePb
            // 
            this.AutoSchedulePb.BackColor = System.Drawing.Color.Transparent;
            this.AutoSchedulePb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.AutoSchedulePb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AutoSchedulePb.Image = ((System.Drawing.Image)(resources.GetObject("AutoSchedulePb.Image")));
            this.AutoSchedulePb.Location = new System.Drawing.Point(450, 28);
            this.AutoSchedulePb.Name = "AutoSchedulePb";
            this.AutoSchedulePb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.AutoSchedulePb.Size = new System.Drawing.Size(100, 92);
            this.AutoSchedulePb.TabIndex = 94;
            this.AutoSchedulePb.TabStop = false;
            this.AutoSchedulePb.Text = "自动排课";
            this.AutoSchedulePb.TextColor = System.Drawing.Color.Black;
            // 
            // CourseRulePb
            // 
            this.CourseRulePb.BackColor = System.Drawing.Color.Transparent;
            this.CourseRulePb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CourseRulePb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CourseRulePb.Image = ((System.Drawing.Image)(resources.GetObject("CourseRulePb.Image")));
            this.CourseRulePb.Location = new System.Drawing.Point(237, 28);
            this.CourseRulePb.Name = "CourseRulePb";
            this.CourseRulePb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.CourseRulePb.Size = new System.Drawing.Size(100, 92);
            this.CourseRulePb.TabIndex = 93;
            this.CourseRulePb.TabStop = false;
            this.CourseRulePb.Text = "设置课程规则";
            this.CourseRulePb.TextColor = System.Drawing.Color.Black;
            // 
            // HelpPb
            // 
            this.HelpPb.BackColor = System.Drawing.Color.Transparent;
            this.HelpPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.HelpPb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HelpPb.Image = ((System.Drawing.Image)(resources.GetObject("HelpPb.Image")));
            this.HelpPb.Location = new System.Drawing.Point(450, 28);
            this.HelpPb.Name = "HelpPb";
            this.HelpPb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.HelpPb.Size = new System.Drawing.Size(100, 92);
            this.HelpPb.TabIndex = 97;
            this.HelpPb.TabStop = false;
            this.HelpPb.Text = "系统帮助";
            this.HelpPb.TextColor = System.Drawing.Color.Black;
            this.HelpPb.Click += new System.EventHandler(this.HelpPb_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.HelpPb);
            this.groupBox3.Controls.Add(this.ProcMngPb);
            this.groupBox3.Controls.Add(this.SystemSetupPb);
            this.groupBox3.Controls.Add(this.TsWebPb);
            this.groupBox3.Location = new System.Drawing.Point(62, 398);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(611, 157);
            this.groupBox3.TabIndex = 115;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "其它";
            // 
            // ProcMngPb
            // 
            this.ProcMngPb.BackColor = System.Drawing.Color.Transparent;
            this.ProcMngPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ProcMngPb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ProcMngPb.Image = ((System.Drawing.Image)(resources.GetObject("ProcMngPb.Image")));
            this.ProcMngPb.Location = new System.Drawing.Point(24, 28);
            this.ProcMngPb.Name = "ProcMngPb";
            this.ProcMngPb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.ProcMngPb.Size = new System.Drawing.Size(100, 92);
            this.ProcMngPb.TabIndex = 89;
            this.ProcMngPb.TabStop = false;
            this.ProcMngPb.Text = "切换至排课";
            this.ProcMngPb.TextColor = System.Drawing.Color.Black;
            this.ProcMngPb.Click += new System.EventHandler(this.ProcMngPb_Click);
            // 
            // SystemSetupPb
            // 
            this.SystemSetupPb.BackColor = System.Drawing.Color.Transparent;
            this.SystemSetupPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.SystemSetupPb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SystemSetupPb.Image = ((System.Drawing.Image)(resources.GetObject("SystemSetupPb.Image")));
            this.SystemSetupPb.Location = new System.Drawing.Point(166, 28);
            this.SystemSetupPb.Name = "SystemSetupPb";
            this.SystemSetupPb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.SystemSetupPb.Size = new System.Drawing.Size(100, 92);
            this.SystemSetupPb.TabIndex = 96;
            this.SystemSetupPb.TabStop = false;
            this.SystemSetupPb.Text = "系统设置";
            this.SystemSetupPb.TextColor = System.Drawing.Color.Black;
            this.SystemSetupPb.Click += new System.EventHandler(this.SystemSetupPb_Click);
            // 
            // TsWebPb
            // 
            this.TsWebPb.BackColor = System.Drawing.Color.Transparent;
            this.TsWebPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.TsWebPb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TsWebPb.Image = ((System.Drawing.Image)(resources.GetObject("TsWebPb.Image")));
            this.TsWebPb.Location = new System.Drawing.Point(308, 28);
            this.TsWebPb.Name = "TsWebPb";
            this.TsWebPb.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.TsWebPb.Size = new System.Drawing.Size(100, 92);
            this.TsWebPb.TabIndex = 81;
            this.TsWebPb.TabStop = false;
            this.TsWebPb.Text = "远航科技";
            this.TsWebPb.TextColor = System.Drawing.Color.Black;
            this.TsWebPb.Click += new System.EventHandler(this.TsWebPb_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(275, 188);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 29);
            this.label1.TabIndex = 116;
            this.label1.Text = "功能开发中";
            // 
            // MainDirectFm_SlnExec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(771, 582);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "MainDirectFm_SlnExec";
            this.Text = "MainDirectFm_SlnExec";
            this.Load += new System.EventHandler(this.MainDirectFm_SlnExec_Load);
            this.Controls.SetChildIndex(this.CloseBtn, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RuleMngPb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LessonMngPb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseDataMngPb)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TermMngPb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoSchedulePb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CourseRulePb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPb)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProcMngPb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SystemSetupPb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TsWebPb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private TorsaRen.Extend.ControlEx.PictureButton RuleMngPb;
        private TorsaRen.Extend.ControlEx.PictureButton LessonMngPb;
        private TorsaRen.Extend.ControlEx.PictureButton BaseDataMngPb;
        private System.Windows.Forms.GroupBox groupBox1;
        private TorsaRen.Extend.ControlEx.PictureButton TermMngPb;
        private TorsaRen.Extend.ControlEx.PictureButton AutoSchedulePb;
        private TorsaRen.Extend.ControlEx.PictureButton CourseRulePb;
        private TorsaRen.Extend.ControlEx.PictureButton HelpPb;
        private System.Windows.Forms.GroupBox groupBox3;
        private TorsaRen.Extend.ControlEx.PictureButton ProcMngPb;
        private TorsaRen.Extend.ControlEx.PictureButton SystemSetupPb;
        private TorsaRen.Extend.ControlEx.PictureButton TsWebPb;
        private System.Windows.Forms.Label label1;
    }
}
