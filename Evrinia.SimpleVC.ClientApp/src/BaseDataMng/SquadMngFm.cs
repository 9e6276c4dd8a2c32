/*
 * Shows classes in a grid bound through Bind, filtered by the name entered in QueryUc. Load
 * creates the binding and runs the first query. Each query reloads grades into GradeDict and
 * squads into view rows, and each row's grade name is looked up by id. Toolbar buttons open the
 * edit form, delete the selected rows, run the wizard, or import and export Excel. The add and
 * edit callbacks read GradeDict, so a query must have run before them, and SetControlEnabled
 * realigns Edit and Delete with the grid selection after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TorsaRen;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// Class maintenance window. Rows show each class with its grade's name.
    /// </summary>
    public class SquadMngFm : Form
    {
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

        /// <summary>
        /// Stays null until SquadMngFm_Load assigns it, so every handler that reads it relies on
        /// Load having run first. It owns the grid's data source, selection and current row.
        /// </summary>
        private IGridViewBind<EnVCSquadView> Bind;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SquadMngFm));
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
            // SquadMngFm
            // 
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.MainTs);
            this.Controls.Add(this.QueryUc);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "SquadMngFm";
            this.Text = "班级维护";
            this.Load += new System.EventHandler(this.SquadMngFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 变量定义

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Only builds the controls here. Binding and data loading wait for the Load event, when
        /// the grid exists and is on screen.
        /// </summary>
        public SquadMngFm()
        {
            InitializeComponent();
        }

        private void SquadMngFm_Load(object sender, EventArgs e)
        {
            // Wraps MainGrid together with the user configuration and the Excel binding object.
            // From here on, rows are added, removed and replaced through Bind rather than through
            // the grid.
            Bind = new GridViewBind<EnVCSquadView>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);

            // The instance is created with this form and the client config and is not kept in a
            // field.
            new FormMemoryImpl(this, EMClientApp.ClientConfig);

            // Auto-query on load is off in the panel, so this call fills the grid.
            QueryUc.DoQuery();

            SetControlEnabled();
        }

        /// <summary>
        /// Keyed by grade AutoId. It is null before the first query and holds only the grades
        /// loaded by the most recent query.
        /// </summary>
        private IDictionary<long, EnVCGrade> GradeDict { get; set; }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // Grades are reloaded on every query. The add and edit callbacks look names up in the
            // dictionary built by the last query.
            IList<EnVCGrade> grades = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.ListGrade();
            GradeDict = SGLinq.ToDictionary<long, EnVCGrade>(grades, x => x.AutoId);

            // e.Value is the name text from the query panel, passed to SquadMng.Query as the
            // filter.
            IList<EnVCSquad> squads = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Query(e.Value);
            List<EnVCSquadView> views = new List<EnVCSquadView>();
            foreach (EnVCSquad squad in squads)
            {
                EnVCSquadView view = new EnVCSquadView(squad);
                // A GradeId of zero or less means no grade, so GradeName stays unset.
                if (squad.GradeId > 0) view.GradeName = GradeDict[squad.GradeId].Name;
                views.Add(view);
            }

            // The bound name is reused for export. For example, a solution named "A" binds as
            // "A_班级".
            Bind.Binding(views, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_班级");
            // Rebinding replaces every row, so the previous selection no longer holds and the
            // buttons are re-evaluated.
            SetControlEnabled();
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            using SquadEditFm editFm = new SquadEditFm();
            // Both handlers are attached because the edit form may raise either event.
            editFm.AfterAddValue += new EventHandler<EventArgs<EnVCSquadView>>(AfterAddValue);
            editFm.AfterModityValue += new EventHandler<EventArgs<EnVCSquadView>>(AfterModityValue);
            // ShowDialog blocks until the edit form closes, and the add or modify callbacks run
            // while it is open.
            editFm.ShowDialog();
            // A newly added row can change the selection, so toolbar state is refreshed.
            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            using SquadEditFm editFm = new SquadEditFm();
            editFm.AfterAddValue += new EventHandler<EventArgs<EnVCSquadView>>(AfterAddValue);
            editFm.AfterModityValue += new EventHandler<EventArgs<EnVCSquadView>>(AfterModityValue);
            // The form is handed the current row to edit. AfterModityValue later puts the returned
            // view back in the same position.
            editFm.Value = Bind.Current;
            editFm.ShowDialog();
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            string names = BaseDataComm.GetBaseDataNameList<EnVCSquadView>(Bind.SelectedObjects);
            // Names are collected before anything is removed, so the prompt lists every selected
            // class. Declining changes nothing.
            if (!ExUI.Confirm("试图删除: " + names + "， 程序要求确认")) return;

            foreach (EnVCSquadView view in Bind.SelectedObjects)
            {
                // Each class is removed on its own. A failure is reported and the loop moves on to
                // the next item.
                KeyText<bool> result = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Remove(view);
                // A grid row is removed only when the business layer reports success, so rows that
                // failed stay visible.
                if (result.Key) Bind.Remove(view);
                else ExUI.ShowErrInfo("删除失败，信息: " + result.Text);
            }

            SetControlEnabled();
        }

        /// <summary>
        /// Runs after load, after each query, add and delete, and on every selection change.
        /// </summary>
        protected void SetControlEnabled()
        {
            // Edit needs exactly one selected row. Delete needs at least one.
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.HasSelected;
        }

        private void AfterAddValue(object sender, EventArgs<EnVCSquadView> e)
        {
            EnVCSquadView view = e.Value;
            // The grade name is filled in before the row is added. For example, GradeId 3 takes
            // GradeDict[3].Name from the last query. A GradeId of zero or less leaves GradeName
            // unset.
            if (view != null && view.GradeId > 0) view.GradeName = GradeDict[view.GradeId].Name;
            Bind.Add(view);
        }

        private void AfterModityValue(object sender, EventArgs<EnVCSquadView> e)
        {
            EnVCSquadView view = e.Value;
            if (view != null && view.GradeId > 0) view.GradeName = GradeDict[view.GradeId].Name;
            // Assigning Current replaces the object in the selected row with the edited view,
            // which now carries the refreshed grade name.
            Bind.Current = view;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            // The grid is reloaded only when the wizard ends with OK.
            if (new SquadWizardFm().ShowDialog() == DialogResult.OK) QueryUc.DoQuery();
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            KeyText<bool> result = BaseDataComm.ImportSquad();
            // A null result ends silently with no message.
            if (result == null) return;

            if (result.Key)
            {
                ExUI.ShowInfo("导入数据成功，信息：" + result.Text);
                // After a successful import the grid is queried again with the panel's current
                // name filter, so the new classes show up if they match it.
                QueryUc.DoQuery();
            }
            else ExUI.ShowErrInfo("导入数据失败，信息：" + result.Text);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            // Exports the list as currently bound, so the last query's filter applies.
            KeyText<bool> result = BaseDataComm.ExportSquad(Bind.DataSource, Bind.DataSourceName);
            if (result == null) return;

            // Both outcomes show the text returned by ExportSquad. Success shows an info box and
            // failure shows an error box.
            if (result.Key) ExUI.ShowInfo("导出数据成功，信息：" + result.Text);
            else ExUI.ShowErrInfo("导出数据失败，信息：" + result.Text);
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no current row is ignored.
            if (Bind.Current == null) return;
            // Goes through the Edit button, so a double-click runs the same path as EditTs_Click.
            EditTs.ControlClick();
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps Edit and Delete in step as the user changes the selection.
            SetControlEnabled();
        }
    }
}
