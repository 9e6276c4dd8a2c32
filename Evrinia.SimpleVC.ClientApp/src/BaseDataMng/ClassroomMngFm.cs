/*
 * Shows teaching rooms in a read-only grid and lets the user add, edit, delete, import and export
 * them from the toolbar. Load builds the _Bind grid binding and runs the first query. The query
 * panel's Query event then fetches rooms and rebinds the grid. The add and edit dialogs report
 * back through AfterAddValue and AfterModityValue, which change the bound list in place rather
 * than re-querying. The wizard and Excel import re-query instead, and delete removes rooms one by
 * one from both the business layer and the binding. SetControlEnabled runs after these changes to
 * keep Edit and Delete matched to the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.ClientApp.BaseDataMng;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// Maintenance screen for teaching rooms. All grid state goes through _Bind, so toolbar
    /// enabling and row edits stay in step with the bound list.
    /// </summary>
    public class ClassroomMngFm : Form
    {
        /// <summary>
        /// Null until the form's Load handler runs, so any handler that touches it must only fire
        /// after Load.
        /// </summary>
        IGridViewBind<EnVCClassroom> _Bind;

        public ClassroomMngFm()
        {
            InitializeComponent();
        }

        private void ClassroomMngFm_Load(object sender, EventArgs e)
        {
            // The binding must exist before DoQuery, because the Query handler binds results
            // through it.
            _Bind = new GridViewBind<EnVCClassroom>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            // Created only for its effect on this form with the client config; no reference to it
            // is kept.
            new FormMemoryImpl(this, EMClientApp.ClientConfig);

            // The query panel has auto-query on load turned off, so this call fills the grid the
            // first time.
            QueryUc.DoQuery();
            SetControlEnabled();
        }

        /// <summary>
        /// e.Value is the panel's query value, passed straight to the business layer's classroom
        /// query.
        /// </summary>
        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // The binding name is the current solution name plus "_教室", so solution "高一" gives
            // "高一_教室". Export reuses this name through DataSourceName.
            _Bind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Query(e.Value), WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_教室");
            // A new result set can drop the old selection, so the button states are worked out
            // again.
            SetControlEnabled();
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            using ClassroomEditFm form = new ClassroomEditFm();
            // The edit dialog may raise either event, so both are wired for add and for edit.
            form.AfterAddValue += new EventHandler<EventArgs<EnVCClassroom>>(AfterAddValue);
            form.AfterModityValue += new EventHandler<EventArgs<EnVCClassroom>>(AfterModityValue);
            form.ShowDialog();
            // Runs after the modal dialog closes, by which time any added room is already in the
            // grid.
            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            using ClassroomEditFm form = new ClassroomEditFm();
            // The dialog starts from the grid's current room. SetControlEnabled enables Edit only
            // when exactly one row is selected.
            form.Value = _Bind.Current;
            form.AfterAddValue += new EventHandler<EventArgs<EnVCClassroom>>(AfterAddValue);
            form.AfterModityValue += new EventHandler<EventArgs<EnVCClassroom>>(AfterModityValue);

            form.ShowDialog();
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            // The names go into the confirmation text, so the user sees every room that is about
            // to be deleted.
            string itemNameList = BaseDataComm.GetBaseDataNameList<EnVCClassroom>(_Bind.SelectedObjects);
            // One confirmation covers the whole selection. Cancelling removes nothing.
            if (!ExUI.Confirm(string.Concat("试图删除: ", itemNameList, "， 程序要求确认"))) return;

            // Each room is removed separately. A failure is reported and the loop goes on with the
            // rest.
            foreach (var oItem in _Bind.SelectedObjects)
            {
                var oResult = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Remove(oItem);
                // Only rooms the business layer removed leave the grid, so rooms that failed stay
                // visible.
                if (oResult.Key)
                    _Bind.Remove(oItem);
                else
                    ExUI.ShowErrInfo(string.Concat("删除失败，信息: ", oResult.Text));
            }

            // Removed rows shrink the selection, so Delete may need to be turned off.
            SetControlEnabled();
        }

        protected void SetControlEnabled()
        {
            // Edit needs exactly one selected row. Delete needs at least one.
            EditTs.Enabled = _Bind.IsOnlyOneSelect;
            // For example, two selected rows leave Edit disabled and Delete enabled, and no
            // selection disables both.
            DeleteTs.Enabled = _Bind.HasSelected;
        }

        void AfterAddValue(object sender, EventArgs<EnVCClassroom> e)
        {
            // Appends the new room to the bound list, so it shows without running the query again.
            _Bind.Add(e.Value);
        }

        void AfterModityValue(object sender, EventArgs<EnVCClassroom> e)
        {
            // Replaces the current grid item with the object the edit dialog returns.
            _Bind.Current = e.Value;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            // The wizard writes data this grid does not hold, so it re-queries only when the
            // wizard ends with OK.
            if (new ClassroomWizardFm().ShowDialog() == DialogResult.OK)
                QueryUc.DoQuery();
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            KeyText<bool> oResult = BaseDataComm.ImportClassroom();
            // A null result is ignored without any message.
            if (oResult == null) return;

            if (oResult.Key)
            {
                ExUI.ShowInfo("导入数据成功，信息：" + oResult.Text);
                // Runs the panel's query again so the grid picks up the imported rooms.
                QueryUc.DoQuery();
            }
            else
            {
                ExUI.ShowErrInfo("导入数据失败，信息：" + oResult.Text);
            }
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            // Exports what the grid currently holds, under the current query, not a fresh fetch.
            KeyText<bool> oResult = BaseDataComm.ExportClassroom(_Bind.DataSource, _Bind.DataSourceName);
            // As with import, a null result ends the handler with no message.
            if (oResult == null) return;

            if (oResult.Key)
                ExUI.ShowInfo("导出数据成功，信息：" + oResult.Text);
            else
                ExUI.ShowErrInfo("导出数据失败，信息：" + oResult.Text);
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking with no current row does nothing.
            if (_Bind.Current == null)
                return;

            // Goes through the Edit button's click path, so editing has a single entry point.
            ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps Edit and Delete in step with each change of grid selection.
            SetControlEnabled();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the managed disposing path releases the designer container.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid is read-only, uses full-row selection and lets the user
        /// neither add nor delete rows, so every change goes through the toolbar handlers. The
        /// query panel queries neither on load nor on text change, which is why Load calls DoQuery
        /// itself.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassroomMngFm));
            this.MainGrid = new System.Windows.Forms.DataGridView();
            this.MainTs = new System.Windows.Forms.ToolStrip();
            this.AddTs = new System.Windows.Forms.ToolStripButton();
            this.EditTs = new System.Windows.Forms.ToolStripButton();
            this.DeleteTs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.WizardTs = new System.Windows.Forms.ToolStripButton();
            this.ImportTs = new System.Windows.Forms.ToolStripButton();
            this.ExportTs = new System.Windows.Forms.ToolStripButton();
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
            this.WizardTs,
            this.ImportTs,
            this.ExportTs});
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
            // ImportTs
            // 
            this.ImportTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ImportTs.Image = ((System.Drawing.Image)(resources.GetObject("ImportTs.Image")));
            this.ImportTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ImportTs.Name = "ImportTs";
            this.ImportTs.Size = new System.Drawing.Size(63, 22);
            this.ImportTs.Text = "导入Excel";
            this.ImportTs.Click += new System.EventHandler(this.ImportTs_Click);
            // 
            // ExportTs
            // 
            this.ExportTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ExportTs.Image = ((System.Drawing.Image)(resources.GetObject("ExportTs.Image")));
            this.ExportTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExportTs.Name = "ExportTs";
            this.ExportTs.Size = new System.Drawing.Size(63, 22);
            this.ExportTs.Text = "导出Excel";
            this.ExportTs.Click += new System.EventHandler(this.ExportTs_Click);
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
            // ClassroomMngFm
            // 
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.MainTs);
            this.Controls.Add(this.QueryUc);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "ClassroomMngFm";
            this.Text = "教学场地维护";
            this.Load += new System.EventHandler(this.ClassroomMngFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.DataGridView MainGrid;
        protected System.Windows.Forms.ToolStrip MainTs;
        protected System.Windows.Forms.ToolStripButton AddTs;
        protected System.Windows.Forms.ToolStripButton EditTs;
        protected System.Windows.Forms.ToolStripButton DeleteTs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton WizardTs;
        private System.Windows.Forms.ToolStripButton ImportTs;
        private System.Windows.Forms.ToolStripButton ExportTs;
        private NameQueryPanel QueryUc;
    }
}
