/*
 * Lists the class lessons with their appointed teachers in a read-only grid and saves them as an
 * Excel workbook. Load binds the rows from AppointTeacherMng through a grid bind. The export
 * button regroups the bound rows by grade name, one sheet each, and hands them to the static Excel
 * instance. GradeLessonImportFm reads files through that same instance, so both sides share one
 * column layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.ExcelImportExport;
using TorsaRen.ExcelImportExportImpl_Aspose;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// Shows the class lessons of the grade lessons with their teachers and writes them to Excel,
    /// one sheet per grade, in the form GradeLessonImportFm reads.
    /// </summary>
    public class GradeLessonExportFm : Form
    {
        /// <summary>
        /// The sheets' columns are the grid columns of ViewGradeLesson_ImportExportAptTcher.
        /// </summary>
        internal static readonly IExcelImportExport Excel = new ExcelImportExportImpl(new ExcelColumnMngImpl(
            new IAttributeProvider<ExcelColumnAttribute>[] { new AttributeProviderGridBindColumn2ExcelColumn() }));

        private ToolStrip MainTs;
        private ToolStripButton ExportTs;
        private DataGridView MainGrid;
        /// <summary>
        /// Built on Load; its DataSource is the row list the export groups, so the export button
        /// needs Load to have run first.
        /// </summary>
        private IGridViewBind<ViewGradeLesson_ImportExportAptTcher> Bind;

        public GradeLessonExportFm()
        {
            InitializeComponent();
        }

        private void GradeLessonExportFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<ViewGradeLesson_ImportExportAptTcher>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            // The check columns serve the import only.
            MainGrid.Columns["IsEnabledText"].Visible = false;
            MainGrid.Columns["Changing"].Visible = false;
            Bind.Binding(AppointTeacherMng.ListValues(), WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_年级课务导出");
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            string file = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_年级课务");
            if (string.IsNullOrEmpty(file)) return;

            var sheets = new List<SheetData<ViewGradeLesson_ImportExportAptTcher>>();
            foreach (var x in Bind.DataSource)
            {
                // Sheets keep the order in which grades first appear: rows of grades A, B, A give
                // sheet A with two rows, then sheet B with one.
                var sheet = sheets.FirstOrDefault(s => s.SheetName == x.GradeName);
                if (sheet == null) sheets.Add(sheet = new SheetData<ViewGradeLesson_ImportExportAptTcher> { SheetName = x.GradeName, Data = new List<ViewGradeLesson_ImportExportAptTcher>() });
                sheet.Data.Add(x);
            }
            // r.Key tells whether the write succeeded, and r.Text carries the message shown when
            // it did not.
            var r = Excel.ExportMultilayer(file, sheets);
            if (r.Key) ExUI.ShowInfo("成功导出年级课务到文件：" + file);
            else ExUI.ShowErrInfo("导出年级课务失败，信息：" + r.Text);
        }

        private void InitializeComponent()
        {
            MainTs = new ToolStrip();
            ExportTs = new ToolStripButton();
            MainGrid = new DataGridView();
            MainTs.SuspendLayout();
            SuspendLayout();
            MainTs.Items.Add(ExportTs);
            MainTs.Name = "MainTs";
            ExportTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ExportTs.Name = "ExportTs";
            ExportTs.Text = "导出Excel";
            ExportTs.Click += ExportTs_Click;
            MainGrid.AllowUserToAddRows = false;
            MainGrid.AllowUserToDeleteRows = false;
            MainGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainGrid.Dock = DockStyle.Fill;
            MainGrid.Name = "MainGrid";
            MainGrid.ReadOnly = true;
            MainGrid.RowTemplate.Height = 23;
            MainGrid.TabIndex = 1;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(760, 418);
            Controls.Add(MainGrid);
            Controls.Add(MainTs);
            MinimizeBox = false;
            Name = "GradeLessonExportFm";
            Text = "年级课务导出";
            Load += GradeLessonExportFm_Load;
            MainTs.ResumeLayout(false);
            MainTs.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
