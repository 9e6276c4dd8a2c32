namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    partial class CourseWizardFm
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
            this.CourseList = new System.Windows.Forms.CheckedListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CourseList
            // 
            this.CourseList.CheckOnClick = true;
            this.CourseList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CourseList.FormattingEnabled = true;
            this.CourseList.Items.AddRange(new object[] {
            "语文(语)",
            "数学(数)",
            "英语(外)",
            "班会",
            "物理(理)",
            "化学(化)",
            "生物(生)",
            "历史(史)",
            "地理(地)",
            "政治",
            "音乐(音)",
            "体育(体)",
            "美术(美)",
            "社会",
            "思想政治(思)",
            "劳技",
            "自然",
            "信息",
            "科学 ",
            "写字",
            "综合 ",
            "心理健康(健)",
            "卫生"});
            this.CourseList.Location = new System.Drawing.Point(3, 3);
            this.CourseList.Name = "CourseList";
            this.CourseList.Size = new System.Drawing.Size(348, 311);
            this.CourseList.TabIndex = 0;
            this.CourseList.ThreeDCheckBoxes = true;
            this.CourseList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CourseList_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 314);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(348, 66);
            this.panel1.TabIndex = 3;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(260, 23);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(170, 23);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // CourseWizardFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 383);
            this.Controls.Add(this.CourseList);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 400);
            this.Name = "CourseWizardFm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "向导－添加课程";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CourseWizardFm_FormClosing);
            this.Load += new System.EventHandler(this.CourseWizardFm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox CourseList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OkBtn;
    }
}
