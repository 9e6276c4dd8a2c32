namespace Evrinia.SimpleVC.ClientApp.AppForm
{
    partial class SolutionWebPublishEditFm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.NameLb = new System.Windows.Forms.Label();
            this.PublishedCb = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.KeyTb = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Text = "排课方案:";
            // 
            // NameLb
            // 
            this.NameLb.AutoSize = true;
            this.NameLb.Location = new System.Drawing.Point(100, 24);
            this.NameLb.Name = "NameLb";
            // 
            // PublishedCb
            // 
            this.PublishedCb.AutoSize = true;
            this.PublishedCb.Location = new System.Drawing.Point(100, 54);
            this.PublishedCb.Name = "PublishedCb";
            this.PublishedCb.TabIndex = 0;
            this.PublishedCb.Text = "在网上发布课表";
            this.PublishedCb.UseVisualStyleBackColor = true;
            this.PublishedCb.CheckedChanged += new System.EventHandler(this.PublishedCb_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 88);
            this.label2.Text = "查看密码:";
            // 
            // KeyTb
            // 
            this.KeyTb.Location = new System.Drawing.Point(100, 85);
            this.KeyTb.Name = "KeyTb";
            this.KeyTb.Size = new System.Drawing.Size(200, 21);
            this.KeyTb.TabIndex = 1;
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(144, 130);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 2;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(235, 130);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // SolutionWebPublishEditFm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(334, 172);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NameLb);
            this.Controls.Add(this.PublishedCb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.KeyTb);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolutionWebPublishEditFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "课表网上发布设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SolutionWebPublishEditFm_FormClosing);
            this.Load += new System.EventHandler(this.SolutionWebPublishEditFm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label NameLb;
        private System.Windows.Forms.CheckBox PublishedCb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox KeyTb;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
