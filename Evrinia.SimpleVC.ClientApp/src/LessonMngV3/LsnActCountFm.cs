/*
 * Base form for read-only lesson-count tables. A derived form supplies its title and its rows, and
 * this class builds the toolbar and grid, loads the rows on Load and writes them out through
 * ExportPlane. Rows are fetched only in OnLoad, and the export reads them back from the grid's
 * DataSource.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// What the lesson-count forms share: the rows in a grid headed by their sheet titles, and
    /// 导出Excel, which writes them to the rows' sheet.
    /// </summary>
    public abstract class LsnActCountFm<T> : Form where T : class, new()
    {
        private readonly ToolStrip MainTs = new ToolStrip();
        private readonly ToolStripButton ExportTs = new ToolStripButton();
        private readonly DataGridView MainGrid = new DataGridView();

        protected LsnActCountFm(string title)
        {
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
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(640, 418);
            Controls.Add(MainGrid);
            // The grid is added before the toolbar so that, in docking order, the toolbar takes
            // the top edge and the grid fills what is left.
            Controls.Add(MainTs);
            MinimizeBox = false;
            Name = GetType().Name;
            Text = title;
        }

        protected abstract IList<T> ListValues();

        protected override void OnLoad(EventArgs e)
        {
            MainGrid.DataSource = ListValues();
            // The grid makes its columns from T's properties when DataSource is set; each header
            // is then replaced by that property's Excel column title.
            foreach (DataGridViewColumn column in MainGrid.Columns)
                column.HeaderText = WinFmApp.ExcelImportExport.ExcelColumnMng.GetClmTitle<T>(column.DataPropertyName);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            base.OnLoad(e);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            // The default file name is the solution name, an underscore and the form title.
            string file = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_" + Text);
            if (string.IsNullOrEmpty(file)) return;
            // The cast holds because OnLoad assigned an IList<T> to DataSource.
            var r = WinFmApp.ExcelImportExport.ExportPlane(file, (IList<T>)MainGrid.DataSource);
            if (r.Key) ExUI.ShowInfo("成功导出" + Text + "到文件：" + file);
            else ExUI.ShowErrInfo("导出" + Text + "失败，信息：" + r.Text);
        }
    }
}
