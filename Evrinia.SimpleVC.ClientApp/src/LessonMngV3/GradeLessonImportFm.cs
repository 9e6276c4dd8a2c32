/*
 * Reads a grade-lesson workbook, checks each row against the base data, and writes grade lesson
 * counts and teacher appointments back to the schedule. The import button reads every sheet with
 * the export form's Excel instance and joins the rows in sheet order. Import then fills each row's
 * ids, order, enabled flag and change mark. The rows are bound to the grid afterwards, so each
 * row's outcome shows whether the import succeeded or not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.ExcelImportExport;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// Reads a file as GradeLessonExportFm writes it, stores its lesson counts and teachers, and
    /// shows each row with its check result.
    /// </summary>
    public class GradeLessonImportFm : Form
    {
        private ToolStrip MainTs;
        private ToolStripButton ImportTs;
        private DataGridView MainGrid;
        private IGridViewBind<ViewGradeLesson_ImportExportAptTcher> Bind;

        public GradeLessonImportFm()
        {
            InitializeComponent();
        }

        private void GradeLessonImportFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<ViewGradeLesson_ImportExportAptTcher>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            string file = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");
            if (string.IsNullOrEmpty(file)) return;

            KeyText<IList<SheetData<ViewGradeLesson_ImportExportAptTcher>>> read;
            try
            {
                read = GradeLessonExportFm.Excel.ImportMultilayer<ViewGradeLesson_ImportExportAptTcher>(file);
            }
            catch (Exception err)
            {
                // The sheets are read through Jet OLE DB, which fails where it is missing.
                read = new KeyText<IList<SheetData<ViewGradeLesson_ImportExportAptTcher>>>(null, err.Message);
            }
            // A null Key marks a failed read, whether the reader reported it or the catch above
            // built it.
            if (read.Key == null)
            {
                ExUI.ShowErrInfo("导入年级课务失败，信息：" + read.Text);
                return;
            }
            var rows = new List<ViewGradeLesson_ImportExportAptTcher>();
            // The sheet a row came from is dropped here; its grade is later taken from its class,
            // not from the sheet name.
            foreach (var sheet in read.Key) rows.AddRange(sheet.Data);
            KeyText<bool> result = Import(rows);
            Bind.Binding(rows, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_年级课务导入");
            if (result.Key) ExUI.ShowInfo(result.Text);
            else ExUI.ShowErrInfo("导入年级课务失败，信息：" + result.Text);
        }

        /// <summary>
        /// Checks the rows by the names of their class, course and teacher (none when blank), then
        /// stores each grade's course with the count of its first valid row (0 removes it; the
        /// grade's other lessons stay) and appoints the rows' teachers.
        /// </summary>
        public static KeyText<bool> Import(IList<ViewGradeLesson_ImportExportAptTcher> values)
        {
            IDataProviderBaseData dp = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;
            ILessonMng_Client lessonMng = WinFmApp.BizLogic.ScheduleDesign.LessonMng;
            // Lookups are by exact name after trimming; ToDictionary throws if two squads, courses
            // or teachers share a name.
            var squads = dp.ListSquad().ToDictionary(x => x.Name);
            var courses = dp.ListCourse().ToDictionary(x => x.Name);
            var teachers = dp.ListTeacher().ToDictionary(x => x.Name);
            // Keyed as squad id, a bar and course id, e.g. "12|5", so each row can be compared
            // with the appointment it replaces.
            var old = AppointTeacherMng.ListValues().ToDictionary(x => x.SquadId + "|" + x.CourseId);
            IList<EnVCGradeLesson> stored = lessonMng.ListGradeLesson();
            var gradeLessons = new List<EnVCGradeLesson>();
            int order = 0, invalid = 0;
            foreach (var v in values)
            {
                v.Order = ++order;
                EnVCSquad squad;
                EnVCCourse course = null;
                EnVCTeacher teacher = null;
                string teacherName = v.TeacherName.SafeTrim();
                // The checks short-circuit in order: the squad must exist before its grade is
                // looked up, and course and teacher stay null unless their lookups run and
                // succeed. The ?? "" keeps a null name away from TryGetValue, which throws on a
                // null key.
                v.IsEnabled = squads.TryGetValue(v.SquadName.SafeTrim() ?? "", out squad) && dp.TryGetGrade(squad.GradeId) != null
                    && courses.TryGetValue(v.CourseName.SafeTrim() ?? "", out course) && v.LessonActCount >= 0
                    && (string.IsNullOrEmpty(teacherName) || teachers.TryGetValue(teacherName, out teacher));
                if (!v.IsEnabled)
                {
                    invalid++;
                    continue;
                }
                v.SquadId = squad.AutoId;
                v.CourseId = course.AutoId;
                v.TeacherId = teacher == null ? 0 : teacher.AutoId;
                ViewGradeLesson_ImportExportAptTcher before;
                // Changing is set only for a new or altered pair; an unchanged row keeps the value
                // it was read with.
                if (!old.TryGetValue(v.SquadId + "|" + v.CourseId, out before)) v.Changing = "新增";
                else if (before.LessonActCount != v.LessonActCount || before.TeacherId != v.TeacherId) v.Changing = "修改";
                // Only the first valid row for a grade and course sets the count; later ones, from
                // other classes of the grade, still get their teachers appointed below.
                if (gradeLessons.Any(x => x.GradeId == squad.GradeId && x.CourseId == v.CourseId)) continue;
                EnVCGradeLesson gl = stored.FirstOrDefault(x => x.GradeId == squad.GradeId && x.CourseId == v.CourseId);
                // Double lessons keep their stored number but never exceed half the new count:
                // stored 3 with a new count of 5 gives Math.Min(3, 2) = 2; a pair not yet stored
                // starts at 0.
                gradeLessons.Add(new EnVCGradeLesson
                {
                    SolutionId = squad.SolutionId,
                    GradeId = squad.GradeId,
                    CourseId = v.CourseId,
                    LessonActCount = v.LessonActCount,
                    DblLessonActCount = gl == null ? 0 : Math.Min(gl.DblLessonActCount, v.LessonActCount / 2)
                });
            }
            if (gradeLessons.Count > 0)
            {
                // Passes true, where GradeLessonMng.Save passes false; a failure returns before
                // any teacher is appointed.
                var set = lessonMng.SetGradeLesson(gradeLessons, true);
                if (set.Key == null) return new KeyText<bool>(false, set.Text);
            }
            // Every row that passed the checks goes to AppointTeachers, duplicates of a grade and
            // course included.
            KeyText<bool> appointed = AppointTeacherMng.AppointTeachers(values.Where(x => x.IsEnabled));
            if (!appointed.Key) return appointed;
            return new KeyText<bool>(true, "导入年级课务 " + (values.Count - invalid) + " 行，无效 " + invalid + " 行");
        }

        private void InitializeComponent()
        {
            MainTs = new ToolStrip();
            ImportTs = new ToolStripButton();
            MainGrid = new DataGridView();
            MainTs.SuspendLayout();
            SuspendLayout();
            MainTs.Items.Add(ImportTs);
            MainTs.Name = "MainTs";
            ImportTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ImportTs.Name = "ImportTs";
            ImportTs.Text = "导入Excel";
            ImportTs.Click += ImportTs_Click;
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
            Name = "GradeLessonImportFm";
            Text = "年级课务导入——格式同年级课务导出，每个年级一页";
            Load += GradeLessonImportFm_Load;
            MainTs.ResumeLayout(false);
            MainTs.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
