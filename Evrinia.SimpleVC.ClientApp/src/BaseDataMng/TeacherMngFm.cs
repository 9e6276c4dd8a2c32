/*
 * A teacher maintenance screen: a name query panel fills a grid through a binder, and toolbar
 * buttons add, edit, delete, import and export teachers. The grid selection decides which buttons
 * are enabled. Load creates the binder and then runs the first query, and the handlers that touch
 * the grid go through that binder. Add and Edit share one edit dialog, whose events write the
 * result straight into the grid. Wizard and Excel import run the query again when they succeed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 教师维护
    /// </summary>
    public class TeacherMngFm : Form
    {
        /// <summary>
        /// Grid binder holding the shown teachers, the selection and the current row; it is null
        /// until Load assigns it.
        /// </summary>
        TorsaRen.Framework.GridBind.WinForm.IGridViewBind<Evrinia.SimpleVC.Model.EnVCTeacher> Bind;
        protected DataGridView MainGrid;
        protected ToolStrip MainTs;
        protected ToolStripButton AddTs;
        protected ToolStripButton EditTs;
        protected ToolStripButton DeleteTs;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton WizardTs;
        private ToolStripButton ImportTs;
        private ToolStripButton ExportTs;
        private Evrinia.SimpleVC.Drawing.NameQueryPanel QueryUc;
        private IContainer components = null;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public TeacherMngFm()
        {
            InitializeComponent();
        }
        #endregion

        #region 窗体事件
        private void TeacherMngFm_Load(object sender, System.EventArgs e)
        {
            // The binder is created here rather than in the constructor, and before DoQuery,
            // because the Query handler binds results through it. The query panel's own load-time
            // query is switched off, so this call gives the first fill.
            Bind = new TorsaRen.Framework.GridBind.WinForm.GridViewBind<Evrinia.SimpleVC.Model.EnVCTeacher>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);

            new TorsaRen.Extend.ControlEx.FormMemoryImpl(this, Evrinia.K12EM.UICommon.EMClientApp.ClientConfig);

            QueryUc.DoQuery();
            SetControlEnabled();
        }

        private void QueryUc_Query(object sender, Evrinia.SimpleVC.Drawing.QueryEventArgs e)
        {
            // Each query rebinds the grid to the results for the typed name. The source name is
            // the current solution name plus "_教师", so solution "A" yields "A_教师", which export
            // later reads back as DataSourceName.
            Bind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Query(e.Value),WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name+"_教师");
            // Rebinding can change the selection, so the buttons are refreshed.
            SetControlEnabled();
        }

        private void AddTs_Click(object sender, System.EventArgs e)
        {
            // No Value is set here, unlike Edit. Both result events are wired because the dialog
            // reports its outcome through one of them.
            TeacherEditFm tf = new TeacherEditFm();
            tf.AfterAddValue += AfterAddValue;
            tf.AfterModityValue += AfterModityValue;
            tf.ShowDialog();
            // AfterAddValue may have added a row while the dialog was open, so the buttons are
            // refreshed after it closes.
            SetControlEnabled();
        }
        private void EditTs_Click(object sender, System.EventArgs e)
        {
            TeacherEditFm tf = new TeacherEditFm();
            // Bind.Current is the row to edit. SetControlEnabled enables Edit only when exactly
            // one row is selected, and the double-click path first checks that Current is not
            // null.
            tf.Value = Bind.Current;
            tf.AfterAddValue += AfterAddValue;
            tf.AfterModityValue += AfterModityValue;
            tf.ShowDialog();
        }
      
        private void DeleteTs_Click(object sender, System.EventArgs e)
        {           
            // The confirm text lists every selected teacher. Cancelling returns before anything is
            // removed.
            string name = BaseDataComm.GetBaseDataNameList(Bind.SelectedObjects);
            if (!TorsaRen.Extend.ExUI.Confirm("试图删除: " + name + "， 程序要求确认")) return;

            // Each selected teacher is removed on its own. A failed removal shows its error and
            // the loop goes on with the rest.
            foreach (Evrinia.SimpleVC.Model.EnVCTeacher teacher in Bind.SelectedObjects)
            {
                // Key reports whether the store removed the teacher, and Text carries the message
                // shown on failure. A grid row is dropped only when the store removal succeeds.
                TorsaRen.Extend.KeyText<bool> re = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Remove(teacher);
                if (re.Key)
                    Bind.Remove(teacher);
                else TorsaRen.Extend.ExUI.ShowErrInfo("删除失败，信息: " + re.Text);
            }
            SetControlEnabled();
        }
        #endregion

        #region 各种控制
        protected void SetControlEnabled()
        {
            // Edit needs exactly one selected row, since it opens Bind.Current. Delete accepts any
            // nonzero number of rows.
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.HasSelected;
        }

        private void AfterAddValue(Object sender, TorsaRen.Extend.EventArgs<Evrinia.SimpleVC.Model.EnVCTeacher> e)
        {
            // The new teacher is appended to the bound rows without a new query, so the current
            // name filter is not applied to it.
            Bind.Add(e.Value);
        }

        private void AfterModityValue(Object sender, TorsaRen.Extend.EventArgs<Evrinia.SimpleVC.Model.EnVCTeacher> e)
        {
            // The edited teacher replaces the current row in place, with no new query.
            Bind.Current = e.Value;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            // The list is queried again only when the wizard ends with OK.
            if (new TeacherWizardFm().ShowDialog() == DialogResult.OK)
                QueryUc.DoQuery();

        }
        #endregion

        private void ImportTs_Click(object sender, EventArgs e)
        {
            // The result's Key tells success or failure, and its Text is shown in either message.
            var re = BaseDataComm.ImportTeacher();
            // A null result ends the import with no message.
            if (re == null) return;
            if (re.Key == true)
            {
                TorsaRen.Extend.ExUI.ShowInfo("导入数据成功，信息：" + re.Text);
                QueryUc.DoQuery();
            }
            else
                TorsaRen.Extend.ExUI.ShowErrInfo("导入数据失败，信息：" + re.Text);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            // Only the rows of the latest query are exported.
            var re = BaseDataComm.ExportTeacher(Bind.DataSource, Bind.DataSourceName);
            if (re == null) return;
            if (re.Key == true)
                TorsaRen.Extend.ExUI.ShowInfo("导出数据成功，信息：" + re.Text);
            else
                TorsaRen.Extend.ExUI.ShowErrInfo("导出数据失败，信息：" + re.Text);
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click acts like pressing Edit, but only when there is a current row to
            // open.
            if (Bind.Current == null) return;

            TorsaRen.Extend.ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        #region 自动生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the query panel docked at the top, the toolbar under it and the grid filling
        /// the rest. The grid is read-only with full-row selection, so each selected row stands for
        /// one teacher. The panel's automatic queries on load and on text change are turned off, so
        /// the grid fills only when a query is run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                        = new System.ComponentModel.ComponentResourceManager(typeof(TeacherMngFm));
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
            this.MainGrid.DoubleClick += new EventHandler(MainGrid_DoubleClick);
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
            this.WizardTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.WizardTs.Image = ((System.Drawing.Image)(resources.GetObject("WizardTs.Image")));
            this.WizardTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.WizardTs.Name = "WizardTs";
            this.WizardTs.Size = new System.Drawing.Size(57, 22);
            this.WizardTs.Text = "向导导入";
            this.WizardTs.Click += new System.EventHandler(this.WizardTs_Click);
            // 
            // ImportTs
            // 
            this.ImportTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ImportTs.Image = ((System.Drawing.Image)(resources.GetObject("ImportTs.Image")));
            this.ImportTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ImportTs.Name = "ImportTs";
            this.ImportTs.Size = new System.Drawing.Size(63, 22);
            this.ImportTs.Text = "导入Excel";
            this.ImportTs.Click += new System.EventHandler(this.ImportTs_Click);
            // 
            // ExportTs
            // 
            this.ExportTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ExportTs.Image = ((System.Drawing.Image)(resources.GetObject("ExportTs.Image")));
            this.ExportTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExportTs.Name = "ExportTs";
            this.ExportTs.Size = new System.Drawing.Size(63, 22);
            this.ExportTs.Text = "导出Excel";
            this.ExportTs.Click += new System.EventHandler(this.ExportTs_Click);
            // 
            // QueryUc
            // 
            this.QueryUc.Dock = DockStyle.Top;
            this.QueryUc.Location = new System.Drawing.Point(0, 0);
            this.QueryUc.IsAutoDoQuery_Load = false;
            this.QueryUc.IsAutoDoQuery_TextChanged = false;
            this.QueryUc.Name = "QueryUc";
            this.QueryUc.NameValue = "";
            this.QueryUc.Size = new System.Drawing.Size(632, 53);
            this.QueryUc.TabIndex = 0;
            this.QueryUc.Query += new System.EventHandler<SimpleVC.Drawing.QueryEventArgs>(this.QueryUc_Query);
            // 
            // TeacherMngFm
            // 
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.MainTs);
            this.Controls.Add(this.QueryUc);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "TeacherMngFm";
            this.Text = "教师维护";
            this.Load += new System.EventHandler(this.TeacherMngFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
