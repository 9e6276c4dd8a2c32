namespace Evrinia.K12EM.UICommon
{
    partial class FlashFm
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
            this.InfoLb = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // InfoLb
            // 
            this.InfoLb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InfoLb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoLb.Font = new System.Drawing.Font("宋体", 12F);
            this.InfoLb.Name = "InfoLb";
            this.InfoLb.Text = "正在启动，请稍候……";
            this.InfoLb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FlashFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.InfoLb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FlashFm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FlashFm";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label InfoLb;
    }
}
