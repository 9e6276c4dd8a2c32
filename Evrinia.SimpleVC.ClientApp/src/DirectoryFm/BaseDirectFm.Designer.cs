namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    partial class BaseDirectFm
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
            this.CloseBtn = new TorsaRen.Extend.ControlEx.ShadowButton();
            this.SuspendLayout();
            // 
            // CloseBtn
            // 
            this.CloseBtn.FillColor = System.Drawing.SystemColors.Control;
            this.CloseBtn.Location = new System.Drawing.Point(559, 43);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.ReadOnly = false;
            this.CloseBtn.ShadowColor = System.Drawing.Color.Green;
            this.CloseBtn.Size = new System.Drawing.Size(115, 29);
            this.CloseBtn.TabIndex = 51;
            this.CloseBtn.Text = "返回";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // BaseDirectFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(720, 487);
            this.Controls.Add(this.CloseBtn);
            this.Name = "BaseDirectFm";
            this.Text = "BaseDirectFm";
            this.Load += new System.EventHandler(this.BaseDirectFm_Load);
            this.SizeChanged += new System.EventHandler(this.BaseDirectFm_SizeChanged);
            this.ResumeLayout(false);
        }

        protected TorsaRen.Extend.ControlEx.ShadowButton CloseBtn;
    }
}
