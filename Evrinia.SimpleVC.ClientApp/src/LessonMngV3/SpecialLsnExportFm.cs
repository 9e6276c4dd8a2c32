/*
 * Lists the special lessons in a read-only grid and saves them to an Excel file. Load wraps each
 * stored special lesson in a ViewSquadLesson for display. The export button turns each bound row's
 * lesson back into an EtpSpecialLsn through ToEtp and writes that list with the application's
 * shared Excel writer through ExportPlane.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// Shows the special lessons and writes them to the sheet 特殊课务安排, in the form
    /// SpecialLsnImportFm reads.
    /// </summary>
    public class SpecialLsnExportFm : Form
    {
        private ToolStrip MainTs;
        private ToolStripButton ExportTs;
        private DataGridView MainGrid;
        /// <summary>
        /// Built on Load; its DataSource supplies the lessons the export writes.
        /// </summary>
        private IGridViewBind<ViewSquadLesson> Bind;

        public SpecialLsnExportFm()
        {
            InitializeComponent();
        }

        private void SpecialLsnExportFm_Load(object sender, EventArgs e)
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            Bind = new GridViewBind<ViewSquadLesson>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            Bind.Binding(WinFmApp.BizLogic.ScheduleDesign.LessonMng.ListSpecialLsnLsn().Select(x => new ViewSquadLesson(dp, x)).ToList(),
                WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_特殊课务安排");
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            string file = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_特殊课务");
            if (string.IsNullOrEmpty(file)) return;
            // Rows are rebuilt from each view row's Value, so the sheet gets the names ToEtp
            // resolves rather than the grid's own columns.
            var r = WinFmApp.ExcelImportExport.ExportPlane(file, Bind.DataSource.Select(x => ToEtp(x.Value)).ToList());
            if (r.Key) ExUI.ShowInfo("成功导出特殊课务到文件：" + file);
            else ExUI.ShowErrInfo("导出特殊课务失败，信息：" + r.Text);
        }

        /// <summary>
        /// The sheet row of a special lesson: names in place of ids, empty slots blank.
        /// </summary>
        public static EtpSpecialLsn ToEtp(EnVCSquadLesson x)
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            // Turns a looked-up entity into its name, or null when the lookup returns none, so one
            // helper serves courses, classes, teachers and rooms.
            Func<IViewEntity, string> name = v => v == null ? null : v.Name;
            // Every row is marked enabled and keeps the lesson itself in Value; the kind is
            // written as its description text rather than its number.
            return new EtpSpecialLsn
            {
                IsEnabled = true,
                Value = x,
                LessonKind = x.LessonKind.GetDescription(),
                CourseName = name(dp.TryGetCourse(x.CourseId)),
                LessonActCount = x.LessonActCount,
                DblLessonActCount = x.DblLessonActCount,
                Squad1Name = name(dp.TryGetSquad(x.Squad1Id)),
                Squad2Name = name(dp.TryGetSquad(x.Squad2Id)),
                Squad3Name = name(dp.TryGetSquad(x.Squad3Id)),
                Squad4Name = name(dp.TryGetSquad(x.Squad4Id)),
                Squad5Name = name(dp.TryGetSquad(x.Squad5Id)),
                Squad6Name = name(dp.TryGetSquad(x.Squad6Id)),
                Teacher1Name = name(dp.TryGetTeacher(x.Teacher1Id)),
                Teacher2Name = name(dp.TryGetTeacher(x.Teacher2Id)),
                Teacher3Name = name(dp.TryGetTeacher(x.Teacher3Id)),
                Teacher4Name = name(dp.TryGetTeacher(x.Teacher4Id)),
                Classroom1Name = name(dp.TryGetClassroom(x.Classroom1Id)),
                Classroom2Name = name(dp.TryGetClassroom(x.Classroom2Id)),
                Classroom3Name = name(dp.TryGetClassroom(x.Classroom3Id)),
                Classroom4Name = name(dp.TryGetClassroom(x.Classroom4Id))
            };
        }

        /// <summary>
        /// Builds the same toolbar and read-only grid as the grade-lesson forms, with the grid
        /// docked to fill the space below the toolbar.
        /// </summary>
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
            Name = "SpecialLsnExportFm";
            Text = "特殊课务导出";
            Load += SpecialLsnExportFm_Load;
            MainTs.ResumeLayout(false);
            MainTs.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
