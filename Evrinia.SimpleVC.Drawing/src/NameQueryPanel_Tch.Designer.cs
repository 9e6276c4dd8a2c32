namespace Evrinia.SimpleVC.Drawing
{
    partial class NameQueryPanel_Tch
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.QueryBtn = new System.Windows.Forms.Button();
			this.NameTb = new System.Windows.Forms.TextBox();
			this.NameLab = new System.Windows.Forms.Label();
			this.MatchMainCourseCb = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// QueryBtn
			this.QueryBtn.Location = new System.Drawing.Point(255, 44);
			this.QueryBtn.Name = "QueryBtn";
			this.QueryBtn.Size = new System.Drawing.Size(75, 23);
			this.QueryBtn.TabIndex = 5;
			this.QueryBtn.Text = "查询";
			this.QueryBtn.UseVisualStyleBackColor = true;
			this.QueryBtn.Click += new System.EventHandler(this.QueryBtn_Click);
			// NameTb
			this.NameTb.Location = new System.Drawing.Point(72, 45);
			this.NameTb.Name = "NameTb";
			this.NameTb.Size = new System.Drawing.Size(177, 21);
			this.NameTb.TabIndex = 4;
			this.NameTb.TextChanged += new System.EventHandler(this.NameTb_TextChanged);
			this.NameTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NameTb_KeyPress);
			// NameLab
			this.NameLab.AutoSize = true;
			this.NameLab.Location = new System.Drawing.Point(25, 49);
			this.NameLab.Name = "NameLab";
			this.NameLab.Size = new System.Drawing.Size(41, 12);
			this.NameLab.TabIndex = 3;
			this.NameLab.Text = "名称：";
			// MatchMainCourseCb
			this.MatchMainCourseCb.AutoSize = true;
			this.MatchMainCourseCb.Location = new System.Drawing.Point(72, 13);
			this.MatchMainCourseCb.Name = "MatchMainCourseCb";
			this.MatchMainCourseCb.Size = new System.Drawing.Size(96, 16);
			this.MatchMainCourseCb.TabIndex = 6;
			this.MatchMainCourseCb.Text = "主授课程匹配";
			this.MatchMainCourseCb.UseVisualStyleBackColor = true;
			this.MatchMainCourseCb.CheckedChanged += new System.EventHandler(this.MatchMainCourseCb_CheckedChanged);
			// NameQueryPanel_Tch
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MatchMainCourseCb);
			this.Controls.Add(this.QueryBtn);
			this.Controls.Add(this.NameTb);
			this.Controls.Add(this.NameLab);
			this.Name = "NameQueryPanel_Tch";
			this.Size = new System.Drawing.Size(454, 84);
			this.Load += new System.EventHandler(this.NameQueryPanel_Tch_Load);
			this.Resize += new System.EventHandler(this.NameQueryPanel_Tch_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.Button QueryBtn;
		private System.Windows.Forms.TextBox NameTb;
		private System.Windows.Forms.Label NameLab;
		private System.Windows.Forms.CheckBox MatchMainCourseCb;
    }
}
