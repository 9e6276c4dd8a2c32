namespace Evrinia.K12EM.UICommon
{
    partial class UserPasswordModifyFm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.OldPasswordTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.NewPasswordTb = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.NewPassword2Tb = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 28);
            this.label1.Name = "label1";
            this.label1.Text = "原密码:";
            // 
            // OldPasswordTb
            // 
            this.OldPasswordTb.Location = new System.Drawing.Point(110, 24);
            this.OldPasswordTb.Name = "OldPasswordTb";
            this.OldPasswordTb.PasswordChar = '*';
            this.OldPasswordTb.Size = new System.Drawing.Size(230, 21);
            this.OldPasswordTb.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 60);
            this.label2.Name = "label2";
            this.label2.Text = "新密码:";
            // 
            // NewPasswordTb
            // 
            this.NewPasswordTb.Location = new System.Drawing.Point(110, 56);
            this.NewPasswordTb.Name = "NewPasswordTb";
            this.NewPasswordTb.PasswordChar = '*';
            this.NewPasswordTb.Size = new System.Drawing.Size(230, 21);
            this.NewPasswordTb.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 92);
            this.label3.Name = "label3";
            this.label3.Text = "确认新密码:";
            // 
            // NewPassword2Tb
            // 
            this.NewPassword2Tb.Location = new System.Drawing.Point(110, 88);
            this.NewPassword2Tb.Name = "NewPassword2Tb";
            this.NewPassword2Tb.PasswordChar = '*';
            this.NewPassword2Tb.Size = new System.Drawing.Size(230, 21);
            this.NewPassword2Tb.TabIndex = 2;
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new System.Drawing.Point(184, 132);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 3;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(265, 132);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // UserPasswordModifyFm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(370, 175);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OldPasswordTb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.NewPasswordTb);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.NewPassword2Tb);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserPasswordModifyFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox OldPasswordTb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox NewPasswordTb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox NewPassword2Tb;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
