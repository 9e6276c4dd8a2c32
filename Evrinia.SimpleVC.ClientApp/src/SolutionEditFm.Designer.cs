namespace Evrinia.SimpleVC.ClientApp
{
    partial class SolutionEditFm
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
            this.NameTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.RecycleCb = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DaysPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.MornNud = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.ForenoonNud = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.AfternoonNud = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.EveningNud = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.RemarkTb = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.MornNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ForenoonNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AfternoonNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EveningNud)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Text = "排课方案名称:";
            // 
            // NameTb
            // 
            this.NameTb.Location = new System.Drawing.Point(110, 20);
            this.NameTb.Name = "NameTb";
            this.NameTb.Size = new System.Drawing.Size(290, 21);
            this.NameTb.TabIndex = 0;
            this.NameTb.TextChanged += new System.EventHandler(this.NameTb_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 55);
            this.label2.Text = "循环方式:";
            // 
            // RecycleCb
            // 
            this.RecycleCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RecycleCb.Location = new System.Drawing.Point(110, 52);
            this.RecycleCb.Name = "RecycleCb";
            this.RecycleCb.Size = new System.Drawing.Size(150, 20);
            this.RecycleCb.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 87);
            this.label3.Text = "上课日:";
            // 
            // DaysPanel
            // 
            this.DaysPanel.Location = new System.Drawing.Point(110, 82);
            this.DaysPanel.Name = "DaysPanel";
            this.DaysPanel.Size = new System.Drawing.Size(300, 52);
            this.DaysPanel.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 147);
            this.label4.Text = "早晨节数:";
            // 
            // MornNud
            // 
            this.MornNud.Location = new System.Drawing.Point(110, 144);
            this.MornNud.Maximum = 6;
            this.MornNud.Name = "MornNud";
            this.MornNud.Size = new System.Drawing.Size(60, 21);
            this.MornNud.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(250, 147);
            this.label5.Text = "上午节数:";
            // 
            // ForenoonNud
            // 
            this.ForenoonNud.Location = new System.Drawing.Point(340, 144);
            this.ForenoonNud.Maximum = 6;
            this.ForenoonNud.Name = "ForenoonNud";
            this.ForenoonNud.Size = new System.Drawing.Size(60, 21);
            this.ForenoonNud.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 179);
            this.label6.Text = "下午节数:";
            // 
            // AfternoonNud
            // 
            this.AfternoonNud.Location = new System.Drawing.Point(110, 176);
            this.AfternoonNud.Maximum = 6;
            this.AfternoonNud.Name = "AfternoonNud";
            this.AfternoonNud.Size = new System.Drawing.Size(60, 21);
            this.AfternoonNud.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(250, 179);
            this.label7.Text = "晚上节数:";
            // 
            // EveningNud
            // 
            this.EveningNud.Location = new System.Drawing.Point(340, 176);
            this.EveningNud.Maximum = 6;
            this.EveningNud.Name = "EveningNud";
            this.EveningNud.Size = new System.Drawing.Size(60, 21);
            this.EveningNud.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 211);
            this.label8.Text = "备注:";
            // 
            // RemarkTb
            // 
            this.RemarkTb.Location = new System.Drawing.Point(110, 208);
            this.RemarkTb.Name = "RemarkTb";
            this.RemarkTb.Size = new System.Drawing.Size(290, 21);
            this.RemarkTb.TabIndex = 7;
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(234, 252);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 8;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(325, 252);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 9;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // SolutionEditFm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(430, 292);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NameTb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RecycleCb);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.DaysPanel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.MornNud);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ForenoonNud);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.AfternoonNud);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.EveningNud);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.RemarkTb);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolutionEditFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "排课方案属性";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SolutionEditFm_FormClosing);
            this.Load += new System.EventHandler(this.SolutionEditFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MornNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ForenoonNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AfternoonNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EveningNud)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox NameTb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox RecycleCb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel DaysPanel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown MornNud;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown ForenoonNud;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown AfternoonNud;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown EveningNud;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox RemarkTb;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
