namespace Evrinia.SimpleVC.Drawing
{
    partial class NameQueryPanel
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
            this.QueryBtn = new System.Windows.Forms.Button();
            this.NameTb = new System.Windows.Forms.TextBox();
            this.NameLab = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // QueryBtn
            this.QueryBtn.Location = new System.Drawing.Point(255, 14);
            this.QueryBtn.Name = "QueryBtn";
            this.QueryBtn.Size = new System.Drawing.Size(75, 23);
            this.QueryBtn.TabIndex = 2;
            this.QueryBtn.Text = "查询";
            this.QueryBtn.UseVisualStyleBackColor = true;
            this.QueryBtn.Click += new System.EventHandler(this.QueryBtn_Click);
            // NameTb
            this.NameTb.Location = new System.Drawing.Point(72, 15);
            this.NameTb.Name = "NameTb";
            this.NameTb.Size = new System.Drawing.Size(177, 21);
            this.NameTb.TabIndex = 1;
            this.NameTb.TextChanged += new System.EventHandler(this.NameTb_TextChanged);
            this.NameTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NameTb_KeyPress);
            // NameLab
            this.NameLab.AutoSize = true;
            this.NameLab.Location = new System.Drawing.Point(25, 19);
            this.NameLab.Name = "NameLab";
            this.NameLab.Size = new System.Drawing.Size(41, 12);
            this.NameLab.TabIndex = 0;
            this.NameLab.Text = "名称：";
            // NameQueryPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.QueryBtn);
            this.Controls.Add(this.NameTb);
            this.Controls.Add(this.NameLab);
            this.Name = "NameQueryPanel";
            this.Size = new System.Drawing.Size(454, 53);
            this.Load += new System.EventHandler(this.NameQueryPanel_Load);
            this.Resize += new System.EventHandler(this.NameQueryPanel_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button QueryBtn;
        private System.Windows.Forms.TextBox NameTb;
        private System.Windows.Forms.Label NameLab;
    }
}
