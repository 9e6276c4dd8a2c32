namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    partial class GroupMngFmV3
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupMngFmV3));
            this.panel1 = new System.Windows.Forms.Panel();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.RuleGroupGrid = new System.Windows.Forms.DataGridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ruleEdit1 = new Evrinia.SimpleVC.Drawing.RuleValueEditPanel();
            this.MemberGrid = new System.Windows.Forms.DataGridView();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.ChoseMemberTs = new System.Windows.Forms.ToolStripButton();
            this.MainTs = new System.Windows.Forms.ToolStrip();
            this.AddTs = new System.Windows.Forms.ToolStripButton();
            this.EditTs = new System.Windows.Forms.ToolStripButton();
            this.RemoveTs = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RuleGroupGrid)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MemberGrid)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.MainTs.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SaveBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 53);
            this.panel1.TabIndex = 27;
            // 
            // SaveBtn
            // 
            this.SaveBtn.Location = new System.Drawing.Point(12, 18);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveBtn.TabIndex = 4;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(554, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(482, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 5;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 25);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.RuleGroupGrid);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new System.Drawing.Size(632, 340);
            this.splitContainer2.SplitterDistance = 274;
            this.splitContainer2.TabIndex = 29;
            // 
            // RuleGroupGrid
            // 
            this.RuleGroupGrid.AllowUserToAddRows = false;
            this.RuleGroupGrid.AllowUserToDeleteRows = false;
            this.RuleGroupGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RuleGroupGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RuleGroupGrid.Location = new System.Drawing.Point(0, 0);
            this.RuleGroupGrid.Name = "RuleGroupGrid";
            this.RuleGroupGrid.ReadOnly = true;
            this.RuleGroupGrid.RowTemplate.Height = 23;
            this.RuleGroupGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.RuleGroupGrid.Size = new System.Drawing.Size(274, 340);
            this.RuleGroupGrid.TabIndex = 1;
            this.RuleGroupGrid.SelectionChanged += new System.EventHandler(this.RuleGroupGrid_SelectionChanged);
            this.RuleGroupGrid.DoubleClick += new System.EventHandler(this.RuleGroupGrid_DoubleClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ruleEdit1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.MemberGrid);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer1.Size = new System.Drawing.Size(354, 340);
            this.splitContainer1.SplitterDistance = 171;
            this.splitContainer1.TabIndex = 22;
            // 
            // ruleEdit1
            // 
            this.ruleEdit1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ruleEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ruleEdit1.Location = new System.Drawing.Point(0, 0);
            this.ruleEdit1.Name = "ruleEdit1";
            this.ruleEdit1.ReadOnly = false;
            this.ruleEdit1.Size = new System.Drawing.Size(354, 171);
            this.ruleEdit1.TabIndex = 2;
            this.ruleEdit1.Leave += new System.EventHandler(this.ruleEdit1_Leave);
            // 
            // MemberGrid
            // 
            this.MemberGrid.AllowUserToAddRows = false;
            this.MemberGrid.AllowUserToDeleteRows = false;
            this.MemberGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MemberGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MemberGrid.Location = new System.Drawing.Point(0, 25);
            this.MemberGrid.Name = "MemberGrid";
            this.MemberGrid.ReadOnly = true;
            this.MemberGrid.RowTemplate.Height = 23;
            this.MemberGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MemberGrid.Size = new System.Drawing.Size(354, 140);
            this.MemberGrid.TabIndex = 3;
            this.MemberGrid.DoubleClick += new System.EventHandler(this.MemberGrid_DoubleClick);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ChoseMemberTs});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(354, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // ChoseMemberTs
            // 
            this.ChoseMemberTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ChoseMemberTs.Image = ((System.Drawing.Image)(resources.GetObject("ChoseMemberTs.Image")));
            this.ChoseMemberTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ChoseMemberTs.Name = "ChoseMemberTs";
            this.ChoseMemberTs.Size = new System.Drawing.Size(57, 22);
            this.ChoseMemberTs.Text = "选择成员";
            this.ChoseMemberTs.Click += new System.EventHandler(this.ChoseMemberTs_Click);
            // 
            // MainTs
            // 
            this.MainTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTs,
            this.EditTs,
            this.RemoveTs});
            this.MainTs.Location = new System.Drawing.Point(0, 0);
            this.MainTs.Name = "MainTs";
            this.MainTs.Size = new System.Drawing.Size(632, 25);
            this.MainTs.TabIndex = 0;
            this.MainTs.Text = "toolStrip1";
            // 
            // AddTs
            // 
            this.AddTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AddTs.Image = ((System.Drawing.Image)(resources.GetObject("AddTs.Image")));
            this.AddTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddTs.Name = "AddTs";
            this.AddTs.Size = new System.Drawing.Size(33, 22);
            this.AddTs.Text = "新增";
            this.AddTs.Click += new System.EventHandler(this.AddTs_Click);
            // 
            // EditTs
            // 
            this.EditTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.EditTs.Image = ((System.Drawing.Image)(resources.GetObject("EditTs.Image")));
            this.EditTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EditTs.Name = "EditTs";
            this.EditTs.Size = new System.Drawing.Size(33, 22);
            this.EditTs.Text = "编辑";
            this.EditTs.Click += new System.EventHandler(this.EditTs_Click);
            // 
            // RemoveTs
            // 
            this.RemoveTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.RemoveTs.Image = ((System.Drawing.Image)(resources.GetObject("RemoveTs.Image")));
            this.RemoveTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveTs.Name = "RemoveTs";
            this.RemoveTs.Size = new System.Drawing.Size(33, 22);
            this.RemoveTs.Text = "移除";
            this.RemoveTs.Click += new System.EventHandler(this.RemoveTs_Click);
            // 
            // GroupMngFmV3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 418);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MainTs);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 445);
            this.Name = "GroupMngFmV2";
            this.Text = "数据分组管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RuleGroupMngFm_FormClosing);
            this.Load += new System.EventHandler(this.RuleGroupMngFm_Load);
            this.panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RuleGroupGrid)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MemberGrid)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button SaveBtn;
        protected System.Windows.Forms.Button CancelBtn;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.DataGridView RuleGroupGrid;
        protected System.Windows.Forms.ToolStrip MainTs;
        protected System.Windows.Forms.ToolStripButton AddTs;
        protected System.Windows.Forms.ToolStripButton RemoveTs;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripButton EditTs;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridView MemberGrid;
        protected System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton ChoseMemberTs;
        private Evrinia.SimpleVC.Drawing.RuleValueEditPanel ruleEdit1;
    }
}
