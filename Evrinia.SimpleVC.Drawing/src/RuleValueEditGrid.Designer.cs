namespace Evrinia.SimpleVC.Drawing
{
    partial class RuleValueEditGrid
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
            this.SuspendLayout();
            // 
            // RuleEditGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "RuleEditGrid";
            this.Size = new System.Drawing.Size(264, 174);
            this.Load += new System.EventHandler(this.RuleGrid_Load);
            this.Resize += new System.EventHandler(this.RuleGrid_Resize);
            this.ResumeLayout(false);

        }
    }
}
