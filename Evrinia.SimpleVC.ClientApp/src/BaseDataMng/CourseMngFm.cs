/*
 * Runs a course maintenance window for the current plan: a name query panel filters the courses
 * shown in a grid, and toolbar buttons add, edit, delete, run an import wizard, and import or
 * export Excel data. Load creates the grid binding and then requests the first listing. Every
 * query, edit-dialog event and deletion goes through that binding. SetControlEnabled recomputes
 * the Edit and Delete buttons after selection changes and list updates, so the binding must exist
 * before any of these handlers run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    public class CourseMngFm : Form
    {
        /// <summary>
        /// Holds the listed courses, the selection and the data source name. Add, Current and
        /// Remove keep the grid in step with each change without running a new query.
        /// </summary>
        private IGridViewBind<EnVCCourse> Bind;
        protected DataGridView MainGrid;
        protected ToolStrip MainTs;
        protected ToolStripButton AddTs;
        protected ToolStripButton EditTs;
        protected ToolStripButton DeleteTs;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton WizardTs;
        private ToolStripButton ImportTs;
        private ToolStripButton ExportTs;
        /// <summary>
        /// Automatic querying on load and on text change is turned off in InitializeComponent, so
        /// the list reloads only through this panel's Query event.
        /// </summary>
        private NameQueryPanel QueryUc;
        private IContainer components = null;

        public CourseMngFm()
        {
            InitializeComponent();
        }

        private void CourseMngFm_Load(object sender, EventArgs e)
        {
            // Bind is created here rather than in the constructor, so handlers that use it, such
            // as selection changes, must not run before Load.
            Bind = new GridViewBind<EnVCCourse>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel, 0, null);
            new FormMemoryImpl(this, Evrinia.K12EM.UICommon.EMClientApp.ClientConfig);
            // The panel does not query by itself on load, so the first listing is requested here,
            // after Bind exists.
            QueryUc.DoQuery();
            SetControlEnabled();
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // The plan name plus a suffix becomes the data source name, which Export later passes
            // as the sheet's name.
            Bind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Query(e.Value),
                WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_课程");
            SetControlEnabled();
        }

        /// <summary>
        /// The dialog opens with no Value. Both events are hooked because the dialog may raise
        /// either one, and a saved new course is appended by AfterAddValue.
        /// </summary>
        private void AddTs_Click(object sender, EventArgs e)
        {
            using CourseEditFm fm = new CourseEditFm();
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            fm.ShowDialog();
            // Adding a row can change the selection, so button states are recomputed here.
            // Edit_Click does not do this.
            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            using CourseEditFm fm = new CourseEditFm();
            // The dialog starts from the current row's course, and a save replaces that row
            // through AfterModityValue.
            fm.Value = Bind.Current;
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            fm.ShowDialog();
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            // The names are built before the confirmation prompt so the prompt can list every
            // course that will be removed.
            string nameList = BaseDataComm.GetBaseDataNameList(Bind.SelectedObjects);
            // One confirmation covers every selected course. A failed removal shows its message
            // and the loop carries on with the rest.
            if (!ExUI.Confirm("试图删除: " + nameList + "， 程序要求确认")) return;
            KeyText<bool> result;
            foreach (EnVCCourse value in Bind.SelectedObjects)
            {
                result = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Remove(value);
                // A row leaves the grid only when the store reports success, so a course that
                // failed to delete stays listed.
                if (result.Key) Bind.Remove(value);
                else ExUI.ShowErrInfo("删除失败，信息: " + result.Text);
            }
            SetControlEnabled();
        }

        protected void SetControlEnabled()
        {
            // Editing needs exactly one selected row, while deleting accepts any number above
            // zero.
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.HasSelected;
        }

        private void AfterAddValue(object sender, EventArgs<EnVCCourse> e)
        {
            // Appends the course from the dialog to the bound list without querying again.
            Bind.Add(e.Value);
        }

        private void AfterModityValue(object sender, EventArgs<EnVCCourse> e)
        {
            // Replaces the object behind the current row with the edited course.
            Bind.Current = e.Value;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            // The list is reloaded only when the wizard closes with OK.
            if (new CourseWizardFm().ShowDialog() == DialogResult.OK) QueryUc.DoQuery();
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            KeyText<bool> result = BaseDataComm.ImportCourse();
            // A null result ends here with no message.
            if (result == null) return;
            if (result.Key)
            {
                ExUI.ShowInfo("导入数据成功，信息：" + result.Text);
                // After a successful import, the query runs again so the imported courses appear.
                // A failed import leaves the grid unchanged.
                QueryUc.DoQuery();
            }
            else ExUI.ShowErrInfo("导入数据失败，信息：" + result.Text);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            // Exports the rows that are bound right now: the last query result plus any adds,
            // edits or removals made since.
            KeyText<bool> result = BaseDataComm.ExportCourse(Bind.DataSource, Bind.DataSourceName);
            // As with import, a null result ends here with no message.
            if (result == null) return;
            if (result.Key) ExUI.ShowInfo("导出数据成功，信息：" + result.Text);
            else ExUI.ShowErrInfo("导出数据失败，信息：" + result.Text);
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no current row does nothing. Otherwise it acts as a click on
            // Edit.
            if (Bind.Current == null) return;
            ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only, selects full rows and lets users neither add nor delete rows, so
        /// the rows change only through the toolbar actions and the edit dialog.
        /// </summary>
        private void InitializeComponent()
        {
            MainGrid = new DataGridView();
            MainTs = new ToolStrip();
            AddTs = new ToolStripButton();
            EditTs = new ToolStripButton();
            DeleteTs = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            WizardTs = new ToolStripButton();
            ImportTs = new ToolStripButton();
            ExportTs = new ToolStripButton();
            QueryUc = new NameQueryPanel();
            ((ISupportInitialize)MainGrid).BeginInit();
            MainTs.SuspendLayout();
            SuspendLayout();
            //
            // MainGrid
            //
            MainGrid.AllowUserToAddRows = false;
            MainGrid.AllowUserToDeleteRows = false;
            MainGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainGrid.Dock = DockStyle.Fill;
            MainGrid.Location = new Point(0, 78);
            MainGrid.Name = "MainGrid";
            MainGrid.ReadOnly = true;
            MainGrid.RowTemplate.Height = 23;
            MainGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MainGrid.Size = new Size(632, 375);
            MainGrid.TabIndex = 1;
            MainGrid.SelectionChanged += MainGrid_SelectionChanged;
            MainGrid.DoubleClick += MainGrid_DoubleClick;
            //
            // MainTs
            //
            MainTs.Items.AddRange(new ToolStripItem[] { AddTs, EditTs, DeleteTs, toolStripSeparator1, WizardTs, ImportTs, ExportTs });
            MainTs.Location = new Point(0, 53);
            MainTs.Name = "MainTs";
            MainTs.Size = new Size(632, 25);
            MainTs.TabIndex = 0;
            MainTs.Text = "toolStrip1";
            //
            // AddTs
            //
            AddTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            AddTs.ImageTransparentColor = Color.Magenta;
            AddTs.Name = "AddTs";
            AddTs.Size = new Size(33, 22);
            AddTs.Text = "新增";
            AddTs.Click += AddTs_Click;
            //
            // EditTs
            //
            EditTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            EditTs.ImageTransparentColor = Color.Magenta;
            EditTs.Name = "EditTs";
            EditTs.Size = new Size(33, 22);
            EditTs.Text = "编辑";
            EditTs.Click += EditTs_Click;
            //
            // DeleteTs
            //
            DeleteTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            DeleteTs.ImageTransparentColor = Color.Magenta;
            DeleteTs.Name = "DeleteTs";
            DeleteTs.Size = new Size(33, 22);
            DeleteTs.Text = "删除";
            DeleteTs.Click += DeleteTs_Click;
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            //
            // WizardTs
            //
            WizardTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            WizardTs.ImageTransparentColor = Color.Magenta;
            WizardTs.Name = "WizardTs";
            WizardTs.Size = new Size(57, 22);
            WizardTs.Text = "向导导入";
            WizardTs.Click += WizardTs_Click;
            //
            // ImportTs
            //
            ImportTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ImportTs.ImageTransparentColor = Color.Magenta;
            ImportTs.Name = "ImportTs";
            ImportTs.Size = new Size(63, 22);
            ImportTs.Text = "导入Excel";
            ImportTs.Click += ImportTs_Click;
            //
            // ExportTs
            //
            ExportTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ExportTs.ImageTransparentColor = Color.Magenta;
            ExportTs.Name = "ExportTs";
            ExportTs.Size = new Size(63, 22);
            ExportTs.Text = "导出Excel";
            ExportTs.Click += ExportTs_Click;
            //
            // QueryUc
            //
            QueryUc.Dock = DockStyle.Top;
            QueryUc.IsAutoDoQuery_Load = false;
            QueryUc.IsAutoDoQuery_TextChanged = false;
            QueryUc.Location = new Point(0, 0);
            QueryUc.Name = "QueryUc";
            QueryUc.NameValue = "";
            QueryUc.Size = new Size(632, 53);
            QueryUc.TabIndex = 0;
            QueryUc.Query += QueryUc_Query;
            //
            // CourseMngFm
            //
            ClientSize = new Size(632, 453);
            Controls.Add(MainGrid);
            Controls.Add(MainTs);
            Controls.Add(QueryUc);
            MinimizeBox = false;
            MinimumSize = new Size(640, 480);
            Name = "CourseMngFm";
            Text = "课程维护";
            Load += CourseMngFm_Load;
            ((ISupportInitialize)MainGrid).EndInit();
            MainTs.ResumeLayout(false);
            MainTs.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
