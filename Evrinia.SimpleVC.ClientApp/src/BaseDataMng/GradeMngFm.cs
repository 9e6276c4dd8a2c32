/*
 * Lists grades in a grid and lets the user add, edit and delete them or run an import wizard. On
 * Load a GridViewBind over MainGrid is created, and then a query is run whose handler rebinds the
 * grid from GradeMng.Query. Add and edit both open GradeEditFm and listen to its AfterAddValue and
 * AfterModityValue events, which add a row or replace the current row in the binding. After a
 * query, add, delete or selection change, SetControlEnabled enables Edit and Delete only while
 * exactly one row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.ClientBizLogic.ScheduleDesign.BaseDataMng;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    public class GradeMngFm : Form
    {
        #region Constructor

        public GradeMngFm()
        {
            InitializeComponent();
        }

        #endregion
        #region 属性

        /// <summary>
        /// 绑定
        /// </summary>
        private IGridViewBind<EnVCGrade> Bind;

        #endregion
        #region event

        // 窗体Load事件
        private void GradeMngFm_Load(object sender, EventArgs e)
        {
            // Bind has to exist before DoQuery below, because the Query handler and
            // SetControlEnabled both use it.
            Bind = new GridViewBind<EnVCGrade>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);

            // QueryUc has IsAutoDoQuery_Load switched off in InitializeComponent, so the first
            // query is started here.
            QueryUc.DoQuery();
            SetControlEnabled();
        }

        // 查询事件
        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            Bind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.Query(e.Value));
            SetControlEnabled();
        }

        // 添加事件
        private void AddTs_Click(object sender, EventArgs e)
        {
            GradeEditFm fm = new GradeEditFm();
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            fm.ShowDialog();
            SetControlEnabled();
        }

        // 编辑事件
        private void EditTs_Click(object sender, EventArgs e)
        {
            GradeEditFm fm = new GradeEditFm();
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            // The dialog starts from the current grid row, and a saved edit comes back through
            // AfterModityValue to replace that row.
            fm.Value = Bind.Current;
            fm.ShowDialog();
        }

        // 删除事件
        private void DeleteTs_Click(object sender, EventArgs e)
        {
            if (!ExUI.Confirm("试图删除: " + Bind.Current.Name + "，此年级的所有班级也将被删除，程序要求确认")) return;

            // The grid row is removed only when the logic layer reports Key true; otherwise the
            // row stays and Text is shown as the error.
            KeyText<bool> editRet = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.Remove(Bind.Current);
            if (editRet.Key) Bind.Remove();
            else ExUI.ShowErrInfo("删除失败，信息: " + editRet.Text);
            SetControlEnabled();
        }

        #endregion
        /// <summary>
        /// Both buttons act on Bind.Current, so they are enabled only while IsOnlyOneSelect holds.
        /// </summary>
        protected void SetControlEnabled()
        {
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.IsOnlyOneSelect;
        }

        private void AfterAddValue(object sender, TorsaRen.Extend.EventArgs<EnVCGrade> e)
        {
            Bind.Add(e.Value);
        }

        private void AfterModityValue(object sender, TorsaRen.Extend.EventArgs<EnVCGrade> e)
        {
            Bind.Current = e.Value;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            
            // The list is reloaded only when the wizard closes with OK.
            if (new SquadWizardFm().ShowDialog() == DialogResult.OK)
                QueryUc.DoQuery();
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // With no current row, a double-click does nothing; otherwise it acts like a click on
            // the edit button.
            if (Bind.Current == null) return;
            ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires grid selection and double-click, the tool buttons,
        /// QueryUc.Query and Load to the handlers above; the grid is read-only with single full-row
        /// selection.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GradeMngFm));
            this.MainGrid = new System.Windows.Forms.DataGridView();
            this.MainTs = new System.Windows.Forms.ToolStrip();
            this.AddTs = new System.Windows.Forms.ToolStripButton();
            this.EditTs = new System.Windows.Forms.ToolStripButton();
            this.DeleteTs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.WizardTs = new System.Windows.Forms.ToolStripButton();
            this.QueryUc = new Evrinia.SimpleVC.Drawing.NameQueryPanel();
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
            this.MainGrid.Location = new System.Drawing.Point(0, 78);
            this.MainGrid.MultiSelect = false;
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.ReadOnly = true;
            this.MainGrid.RowTemplate.Height = 23;
            this.MainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MainGrid.Size = new System.Drawing.Size(632, 375);
            this.MainGrid.TabIndex = 1;
            this.MainGrid.SelectionChanged += new System.EventHandler(this.MainGrid_SelectionChanged);
            this.MainGrid.DoubleClick += new System.EventHandler(this.MainGrid_DoubleClick);
            // 
            // MainTs
            // 
            this.MainTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTs,
            this.EditTs,
            this.DeleteTs,
            this.toolStripSeparator1,
            this.WizardTs});
            this.MainTs.Location = new System.Drawing.Point(0, 53);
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
            // DeleteTs
            // 
            this.DeleteTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DeleteTs.Image = ((System.Drawing.Image)(resources.GetObject("DeleteTs.Image")));
            this.DeleteTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteTs.Name = "DeleteTs";
            this.DeleteTs.Size = new System.Drawing.Size(33, 22);
            this.DeleteTs.Text = "删除";
            this.DeleteTs.Click += new System.EventHandler(this.DeleteTs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // WizardTs
            // 
            this.WizardTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.WizardTs.Image = ((System.Drawing.Image)(resources.GetObject("WizardTs.Image")));
            this.WizardTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.WizardTs.Name = "WizardTs";
            this.WizardTs.Size = new System.Drawing.Size(57, 22);
            this.WizardTs.Text = "向导导入";
            this.WizardTs.Click += new System.EventHandler(this.WizardTs_Click);
            // 
            // QueryUc
            // 
            this.QueryUc.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryUc.IsAutoDoQuery_Load = false;
            this.QueryUc.IsAutoDoQuery_TextChanged = false;
            this.QueryUc.Location = new System.Drawing.Point(0, 0);
            this.QueryUc.Name = "QueryUc";
            this.QueryUc.NameValue = "";
            this.QueryUc.Size = new System.Drawing.Size(632, 53);
            this.QueryUc.TabIndex = 0;
            this.QueryUc.Query += new System.EventHandler<Evrinia.SimpleVC.Drawing.QueryEventArgs>(this.QueryUc_Query);
            // 
            // GradeMngFm
            // 
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.MainTs);
            this.Controls.Add(this.QueryUc);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "GradeMngFm";
            this.Text = "年级维护";
            this.Load += new System.EventHandler(this.GradeMngFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.DataGridView MainGrid;
        protected System.Windows.Forms.ToolStrip MainTs;
        protected System.Windows.Forms.ToolStripButton AddTs;
        protected System.Windows.Forms.ToolStripButton EditTs;
        protected System.Windows.Forms.ToolStripButton DeleteTs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton WizardTs;
        private Evrinia.SimpleVC.Drawing.NameQueryPanel QueryUc;

        #endregion
    }
}
