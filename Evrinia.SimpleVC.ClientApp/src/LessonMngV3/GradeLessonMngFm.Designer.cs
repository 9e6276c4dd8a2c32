namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    partial class GradeLessonMngFm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.LsnActSumLab = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.GradeComboBox = new System.Windows.Forms.ComboBox();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.InfoTb = new System.Windows.Forms.TextBox();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.GradeLessonGrid = new System.Windows.Forms.DataGridView();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GradeLessonGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LsnActSumLab);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.GradeComboBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(672, 44);
            this.panel2.TabIndex = 0;
            this.panel2.TabStop = true;
            // 
            // LsnActSumLab
            // 
            this.LsnActSumLab.AutoSize = true;
            this.LsnActSumLab.Location = new System.Drawing.Point(356, 14);
            this.LsnActSumLab.Name = "LsnActSumLab";
            this.LsnActSumLab.Size = new System.Drawing.Size(83, 12);
            this.LsnActSumLab.TabIndex = 2;
            this.LsnActSumLab.Text = "总课时： 0 节";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "年级：";
            // 
            // GradeComboBox
            // 
            this.GradeComboBox.DisplayMember = "Name";
            this.GradeComboBox.FormattingEnabled = true;
            this.GradeComboBox.Location = new System.Drawing.Point(82, 11);
            this.GradeComboBox.Name = "GradeComboBox";
            this.GradeComboBox.Size = new System.Drawing.Size(235, 20);
            this.GradeComboBox.TabIndex = 0;
            this.GradeComboBox.ValueMember = "AutoId";
            this.GradeComboBox.SelectedIndexChanged += new System.EventHandler(this.GradeComboBox_SelectedIndexChanged);
            // 
            // SaveBtn
            // 
            this.SaveBtn.Location = new System.Drawing.Point(30, 57);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveBtn.TabIndex = 2;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.InfoTb);
            this.panel1.Controls.Add(this.SaveBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 361);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(672, 92);
            this.panel1.TabIndex = 29;
            // 
            // InfoTb
            // 
            this.InfoTb.BackColor = System.Drawing.SystemColors.Control;
            this.InfoTb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.InfoTb.Font = new System.Drawing.Font("SimSun", 10.5F);
            this.InfoTb.ForeColor = System.Drawing.Color.Blue;
            this.InfoTb.Location = new System.Drawing.Point(30, 6);
            this.InfoTb.Multiline = true;
            this.InfoTb.Name = "InfoTb";
            this.InfoTb.ReadOnly = true;
            this.InfoTb.Size = new System.Drawing.Size(528, 45);
            this.InfoTb.TabIndex = 0;
            this.InfoTb.TabStop = false;
            this.InfoTb.Text = "前提：基础数据已经输入（年级、班级、课程、教师、场地）\r\n\r\n某年级无某课程则课时设为 0";
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(576, 57);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(490, 57);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 3;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // GradeLessonGrid
            // 
            this.GradeLessonGrid.AllowUserToAddRows = false;
            this.GradeLessonGrid.AllowUserToDeleteRows = false;
            this.GradeLessonGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GradeLessonGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GradeLessonGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GradeLessonGrid.Location = new System.Drawing.Point(0, 44);
            this.GradeLessonGrid.MultiSelect = false;
            this.GradeLessonGrid.Name = "GradeLessonGrid";
            this.GradeLessonGrid.RowTemplate.Height = 23;
            this.GradeLessonGrid.ShowEditingIcon = false;
            this.GradeLessonGrid.Size = new System.Drawing.Size(672, 317);
            this.GradeLessonGrid.TabIndex = 1;
            this.GradeLessonGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.GradeLessonGrid_CellEndEdit);
            this.GradeLessonGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.GradeLessonGrid_CellPainting);
            this.GradeLessonGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.GradeLessonGrid_DataError);
            // 
            // GradeLessonMngFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 453);
            this.Controls.Add(this.GradeLessonGrid);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 480);
            this.Name = "GradeLessonMngFm";
            this.Text = "年级课务安排";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GradeLessonMngFm_FormClosing);
            this.Load += new System.EventHandler(this.GradeLessonMngFm_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GradeLessonGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private TorsaRen.Framework.GridBind.WinForm.IGridViewBind<Evrinia.SimpleVC.ClientApp.LessonMngV3.ViewGradeLesson_LsnMng> GradeLessonBind;
        private GradeLessonMng Mng; // 年级课务管理业务逻辑

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox GradeComboBox;
        protected System.Windows.Forms.Button SaveBtn;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button CancelBtn;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.DataGridView GradeLessonGrid;
        private System.Windows.Forms.Label LsnActSumLab;
        private System.Windows.Forms.TextBox InfoTb;
    }
}
