namespace Evrinia.SimpleVC.ClientApp.AppForm
{
    partial class SolutionWebPublishMngFm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolutionWebPublishMngFm));
            this.MainGrid = new System.Windows.Forms.DataGridView();
            this.MainTs = new System.Windows.Forms.ToolStrip();
            this.PublishTs = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            this.MainTs.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainGrid
            // 
            this.MainGrid.AllowUserToAddRows = false;
            this.MainGrid.AllowUserToDeleteRows = false;
            this.MainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 25);
            this.MainGrid.MultiSelect = false;
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.ReadOnly = true;
            this.MainGrid.RowTemplate.Height = 23;
            this.MainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MainGrid.Size = new System.Drawing.Size(472, 268);
            this.MainGrid.TabIndex = 1;
            this.MainGrid.SelectionChanged += new System.EventHandler(this.MainGrid_SelectionChanged);
            this.MainGrid.DoubleClick += new System.EventHandler(this.MainGrid_DoubleClick);
            // 
            // MainTs
            // 
            this.MainTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PublishTs});
            this.MainTs.Location = new System.Drawing.Point(0, 0);
            this.MainTs.Name = "MainTs";
            this.MainTs.Size = new System.Drawing.Size(472, 25);
            this.MainTs.TabIndex = 0;
            this.MainTs.TabStop = true;
            this.MainTs.Text = "toolStrip1";
            // 
            // PublishTs
            // 
            this.PublishTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PublishTs.Image = ((System.Drawing.Image)(resources.GetObject("PublishTs.Image")));
            this.PublishTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PublishTs.Name = "PublishTs";
            this.PublishTs.Size = new System.Drawing.Size(33, 22);
            this.PublishTs.Text = "发布";
            this.PublishTs.ToolTipText = "发布";
            this.PublishTs.Click += new System.EventHandler(this.PublishTs_Click);
            // 
            // SolutionWebPublishMngFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 293);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.MainTs);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "SolutionWebPublishMngFm";
            this.Text = "课表网上发布";
            this.Load += new System.EventHandler(this.WebPublishFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.DataGridView MainGrid;
        protected System.Windows.Forms.ToolStrip MainTs;
        protected System.Windows.Forms.ToolStripButton PublishTs;
    }
}
