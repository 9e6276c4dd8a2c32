/*
 * Dialog for picking one grade from a grid filled by a name query. On load it creates the grid
 * binding, restores the query text from the previous dialog, runs the query and preselects the
 * caller's Value. On close it writes the selected grade to Value, or null unless the result is OK,
 * and stores the query text for next time. Double-click and the clear button both confirm by
 * clicking the OK button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.Model;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect {
    public class GradeSingleSltFm : Form {
        protected DataGridView MainGrid;
        private Panel panel1;
        protected Button CancelBtn;
        protected Button OkBtn;
        protected Button ClearBtn;
        private NameQueryPanel QueryUc;

        private IGridViewBind<EnVCGrade> Bind;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.MainGrid = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ClearBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.QueryUc = new Evrinia.SimpleVC.Drawing.NameQueryPanel();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainGrid
            // 
            this.MainGrid.AllowUserToAddRows = false;
            this.MainGrid.AllowUserToDeleteRows = false;
            this.MainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 53);
            this.MainGrid.MultiSelect = false;
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.ReadOnly = true;
            this.MainGrid.RowTemplate.Height = 23;
            this.MainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MainGrid.Size = new System.Drawing.Size(502, 271);
            this.MainGrid.TabIndex = 1;
            this.MainGrid.DoubleClick += new System.EventHandler(this.MainGrid_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ClearBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 324);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(502, 53);
            this.panel1.TabIndex = 10;
            // 
            // ClearBtn
            // 
            this.ClearBtn.Location = new System.Drawing.Point(38, 18);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.Size = new System.Drawing.Size(66, 23);
            this.ClearBtn.TabIndex = 2;
            this.ClearBtn.Text = "选择空项";
            this.ClearBtn.UseVisualStyleBackColor = true;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(404, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(332, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 3;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // QueryUc
            // 
            this.QueryUc.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryUc.IsAutoDoQuery_Load = false;
            this.QueryUc.IsAutoDoQuery_TextChanged = false;
            this.QueryUc.Location = new System.Drawing.Point(0, 0);
            this.QueryUc.Name = "QueryUc";
            this.QueryUc.NameValue = "";
            this.QueryUc.Size = new System.Drawing.Size(502, 53);
            this.QueryUc.TabIndex = 0;
            this.QueryUc.Query += new System.EventHandler<Evrinia.SimpleVC.Drawing.QueryEventArgs>(this.QueryUc_Query);
            // 
            // GradeSingleSltFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 377);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.QueryUc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(510, 400);
            this.Name = "GradeSingleSltFm";
            this.Text = "年级单选";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GradeSingleSltFm_FormClosing);
            this.Load += new System.EventHandler(this.GradeSingleSltFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public GradeSingleSltFm() {
            InitializeComponent();
        }

        private EnVCGrade selectedGrade;
		public EnVCGrade Value {
			get { return selectedGrade; }
			set { selectedGrade = value; }
		}
        private bool allowNull;
        public bool AllowNull {
            get {
                return allowNull;
            }
            set {
                allowNull = value;
            }
        }

        private void GradeSingleSltFm_Load(object sender, EventArgs e) {
            // Bind is created here and must exist before DoQuery below, because QueryUc_Query
            // binds results into it.
            Bind = new GridViewBind<EnVCGrade>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            Bind.Comparison = BaseDataSelectCommon.SlnEntityAutoIdComparison<EnVCGrade>;

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            // QueryUc does not query on load by itself (IsAutoDoQuery_Load is false), so the saved
            // name is restored and the query is run explicitly.
            QueryUc.NameValue = BaseDataSelectCommon.LastGradeName;
            QueryUc.DoQuery();

            // Value has to be assigned before the form is shown for this preselection to take
            // effect.
            if (Value != null) Bind.Current = Value;
            ClearBtn.Visible = AllowNull;
            SetControlEnabled();
        }

        private void SetControlEnabled() {
            OkBtn.Enabled = Bind.IsOnlyOneSelect;
        }

        private void GradeSingleSltFm_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancel or the window's close box leaves Value null.
            Value = DialogResult == DialogResult.OK ? Bind.CurrentSelect : null;
            BaseDataSelectCommon.LastGradeName = QueryUc.NameValue;
        }

        private void QueryUc_Query(object sender, QueryEventArgs e) {
            Bind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.Query(e.Value), WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name+"_年级");
            SetControlEnabled();
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e) {
            // Double-click confirms only when OK is enabled, which follows Bind.IsOnlyOneSelect.
            if (OkBtn.Enabled) ExWinFm.ControlClick(OkBtn);
        }

        private void ClearBtn_Click(object sender, EventArgs e) {
            // The selection is cleared before the OK click, so FormClosing reads CurrentSelect
            // with nothing selected; the button is visible only when AllowNull is set.
            Bind.ClearSelection();
            ExWinFm.ControlClick(OkBtn);
        }
    }
}
