/*
 * Drives the lesson-management forms of the client and checks their effect on the session's lesson
 * data. Each test opens a ClientSession, which also sets the application-wide Excel and
 * user-config services, and then shows a form. Run installs a ModalAnswers scope that passes each
 * shown dialog to a handler and answers message boxes with the given results. Handlers queue
 * actions with Steps, on a timer that acts only while that dialog is the topmost modal form, so
 * nested dialogs finish first. Grid edits are typed through the grid's editing control so the
 * form's own handlers run. Exports are read back from the written .xls with NPOI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.LessonMngV3;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using NPOI.HSSF.UserModel;
using TorsaRen.ExcelImportExportImpl_Aspose;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The lesson jobs (head teachers, grade lessons, fixed acts, appointments, special lessons,
    /// their export and import, lesson counts) through their forms over the stand-in server.
    /// </summary>
    public class LessonFormTests
    {
        /// <summary>
        /// The WinFmApp members are static, so Open sets them afresh for each test before any form
        /// is built. UserConfig is taken from this session's Biz.
        /// </summary>
        private static ClientSession Open()
        {
            var c = new ClientSession();
            WinFmApp.BindToExcel = new BindToExcelImpl();
            WinFmApp.ExcelImportExport = new ExcelImportExportImpl();
            WinFmApp.UserConfig = c.Biz.GetUserConfig();
            return c;
        }

        /// <summary>
        /// Shorthand for a forenoon lesson time on the given day and order. The tests use it both
        /// as the drop target and as the value they expect to be stored.
        /// </summary>
        private static VcTime T(int day, int order) { return new VcTime(day, VcTimeDaysSection.Forenoon, order); }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant control. If nothing has the name, indexing [0] throws; if
            // the match is of another type, the cast throws.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        private static void Tool(Form form, string strip, string item)
        {
            // Items[item] looks the tool strip item up by its Name.
            Find<ToolStrip>(form, strip).Items[item].PerformClick();
        }

        private static List<DataGridViewRow> Rows(Form form, string grid)
        {
            return Find<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().ToList();
        }

        private static object Cell(Form form, string grid, string column, object key, string valueColumn)
        {
            // Single throws unless exactly one row holds the key. Equals compares the boxed
            // values, so the key must have the cell's type: the int 4 does not match the string
            // "4".
            return Rows(form, grid).Single(x => Equals(x.Cells[column].Value, key)).Cells[valueColumn].Value;
        }

        /// <summary>
        /// Selects the rows of the grid that match, the first made current.
        /// </summary>
        private static void Select(Form form, string grid, Func<DataGridViewRow, bool> match)
        {
            var g = Find<DataGridView>(form, grid);
            var rows = g.Rows.Cast<DataGridViewRow>().Where(match).ToList();
            // A DataGridView refuses an invisible cell as CurrentCell, so the first visible cell
            // of the first match is used. Setting CurrentCell can select that row, which is why
            // the selection is cleared before all matches are selected. If no row matches, rows[0]
            // throws.
            g.CurrentCell = rows[0].Cells.Cast<DataGridViewCell>().First(x => x.Visible);
            g.ClearSelection();
            rows.ForEach(x => x.Selected = true);
        }

        /// <summary>
        /// Types the text into a cell of the row whose key column holds the key, as a user does.
        /// </summary>
        private static void Edit(Form form, string grid, string keyColumn, object key, string column, string text)
        {
            var g = Find<DataGridView>(form, grid);
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(x => Equals(x.Cells[keyColumn].Value, key)).Cells[column];
            // BeginEdit(true) selects the cell's current text, so setting the editing control's
            // Text replaces it. If the cell cannot be edited, EditingControl is null.
            g.BeginEdit(true);
            g.EditingControl.Text = text;
            // EndEdit commits the value, running the grid's validation and change handlers as a
            // user edit would.
            g.EndEdit();
        }

        /// <summary>
        /// Runs the steps on a dialog, each once the dialogs opened above it are closed, until it closes.
        /// </summary>
        private static void Steps(Form form, params Action[] steps)
        {
            int i = 0;
            // A Windows Forms timer ticks on the UI thread through the message loop, and that loop
            // keeps running inside ShowDialog. This is what lets the steps act on a dialog that is
            // blocking the test.
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                // Last(x => x.Modal) is the topmost modal form. While a nested dialog is open the
                // tick does nothing, so the next step waits. In the head-teacher test, the main
                // form's OK runs only after the teacher picker opened by the first step has
                // closed.
                if (!form.Visible || i == steps.Length) timer.Dispose();
                else if (Application.OpenForms.Cast<Form>().Last(x => x.Modal) == form) steps[i++]();
            };
            timer.Start();
        }

        /// <summary>
        /// Does what opens dialogs, hands each to the handler, answers the message boxes and gives
        /// their texts; the dialogs are disposed afterwards.
        /// </summary>
        private static List<string> Run(Action open, Action<Form> dialog, params DialogResult[] answers)
        {
            var shown = new List<Form>();
            using (var modal = new ModalAnswers(answers))
            {
                // The handler runs for every dialog shown inside this scope, including the form
                // that open itself shows modally.
                modal.Dialog = f => { shown.Add(f); dialog?.Invoke(f); };
                // open blocks until its modal form closes, whether it calls ShowDialog directly or
                // clicks a tool item that shows a dialog.
                open();
                // Each dialog the handler received is disposed here, including the top form when
                // open showed it modally.
                shown.ForEach(x => x.Dispose());
                return modal.Texts;
            }
        }

        private static void ChooseFile(Form dialog, string file)
        {
            // Finds the file-name box of the file dialog: a control whose type is exactly
            // ComboBox, in DropDown style. Its Save or Open button is then clicked.
            dialog.Controls.OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            dialog.Controls.OfType<Button>().First(x => x.Text == "Save" || x.Text == "Open").PerformClick();
        }

        /// <summary>
        /// Clicks the export button of the form into a new file, reads it back and gives the message.
        /// </summary>
        private static string Export(Form form, out string file, out HSSFWorkbook book)
        {
            // Each export goes to a new temporary .xls file with a GUID name.
            string name = file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            // Show followed by DoEvents lets the form's load handlers fill its grids before the
            // tool item is clicked.
            form.Show();
            Application.DoEvents();
            string text = Run(() => Tool(form, "MainTs", "ExportTs"), f => ChooseFile(f, name)).Single();
            // The written file is opened as an HSSF workbook, which reads the binary .xls format.
            using (var stream = File.OpenRead(file)) book = new HSSFWorkbook(stream);
            return text.Replace(file, "<file>");
        }

        private static string[] SheetRow(HSSFWorkbook book, string sheet, int row)
        {
            // Each cell is turned into its display text, so numbers come back as, for example,
            // "4".
            return book.GetSheet(sheet).GetRow(row).Cells.Select(x => x.ToString()).ToArray();
        }

        private static string Import(Form form, string file)
        {
            form.Show();
            Application.DoEvents();
            // Single means that exactly one message box is expected from the import.
            return Run(() => Tool(form, "MainTs", "ImportTs"), f => ChooseFile(f, file)).Single();
        }

        [Fact]
        public void AHeadTeacherIsChosenSavedAndShownOnReopening()
        {
            using (var c = Open())
            {
                var form = new HeadTeacherMngFm();
                var texts = Run(() => form.ShowDialog(), f =>
                {
                    // The handler receives both the head-teacher form and the teacher picker, told
                    // apart by reference. The picker is simply confirmed. The main form selects
                    // one class, opens the picker, and presses its own OK only after the picker
                    // has closed.
                    if (f != form) Steps(f, () => Click(f, "OkBtn"));
                    else Steps(f, () => { Select(f, "MainGrid", x => Equals(x.Cells["SquadName"].Value, "初一(2)班")); Tool(f, "toolStrip2", "SelectTchBtn"); }, () => Click(f, "OkBtn"));
                });
                // Exactly one message box, the save confirmation.
                Assert.Equal(new[] { "班主任设置保存成功" }, texts);
                Assert.Equal(c.Teacher.AutoId, c.Design.LessonMng.GetHeadTch(c.Squad2).AutoId);
                // Only the selected class got the teacher; the other class still has none.
                Assert.Null(c.Design.LessonMng.GetHeadTch(c.Squad1));
                // A new form instance loads the saved head teacher when it is shown.
                using (form = new HeadTeacherMngFm())
                {
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal("张老师", Cell(form, "MainGrid", "SquadName", "初一(2)班", "TeacherName"));
                }
            }
        }

        [Fact]
        public void GradeLessonsEnteredInTheGridGiveTheClassesTheirActs()
        {
            using (var c = Open())
            {
                var form = new GradeLessonMngFm();
                // Both counts are typed into the math row before OK, so they are saved together.
                Run(() => form.ShowDialog(), f => Steps(f, () =>
                {
                    Edit(f, "GradeLessonGrid", "CourseName", "数学", "LessonActCount", "5");
                    Edit(f, "GradeLessonGrid", "CourseName", "数学", "DblLessonActCount", "1");
                }, () => Click(f, "OkBtn")));
                var lessons = c.Design.LessonMng.ListCommonLsn().ToList();
                // The grade lesson gives each of the grade's two classes its own math lesson.
                Assert.Equal(new[] { c.Squad1.AutoId, c.Squad2.AutoId }, lessons.Where(x => x.CourseId == c.Math.AutoId).Select(x => x.Squad1Id).OrderBy(x => x));
                Assert.DoesNotContain(lessons, x => x.CourseId == c.Chinese.AutoId);
                var acts = c.Design.LessonMng.LessonProvider.ListLessonAct();
                // Five lessons with one double give each class 3 single acts and 1 double act, the
                // double covering 2 lessons. That is 4 acts per class, 8 in all, 2 of them
                // doubles.
                Assert.Equal(8, acts.Count);
                Assert.Equal(2, acts.Count(x => x.IsDblLessonAct));
            }
        }

        [Fact]
        public void AZeroCountRemovesAGradesLessonAndAFailedSaveOnCancelKeepsTheEdits()
        {
            using (var c = Open())
            {
                c.SetLesson(c.Math, 4, 0);
                var form = new GradeLessonMngFm();
                // The answers go, in turn, to three message boxes. The first Cancel asks whether
                // to save and gets Yes. The save fails because 4 doubles need 8 lessons out of 6,
                // and that error box gets OK. The form stays open with the edits, which are then
                // corrected, and the second Cancel's prompt gets Yes.
                var texts = Run(() => form.ShowDialog(), f => Steps(f, () =>
                {
                    Edit(f, "GradeLessonGrid", "CourseName", "数学", "LessonActCount", "0");
                    Edit(f, "GradeLessonGrid", "CourseName", "语文", "LessonActCount", "6");
                    Edit(f, "GradeLessonGrid", "CourseName", "语文", "DblLessonActCount", "4");
                }, () => Click(f, "CancelBtn"), () =>
                {
                    Assert.Equal("课时数错误", Cell(f, "GradeLessonGrid", "CourseName", "语文", "ErrInfo"));
                    Edit(f, "GradeLessonGrid", "CourseName", "语文", "DblLessonActCount", "1");
                }, () => Click(f, "CancelBtn")), DialogResult.Yes, DialogResult.OK, DialogResult.Yes);
                Assert.Equal(new[] { "年级课务安排已经修改,是否保存?", "保存失败, 信息: 课时数错误", "年级课务安排已经修改,是否保存?" }, texts);
                // The math row set to 0 is gone, and only the corrected Chinese grade lesson
                // remains, with 6 lessons and 1 double.
                var lesson = c.Design.LessonMng.ListGradeLesson().Single();
                Assert.Equal(new[] { c.Chinese.AutoId, 6, 1 }, new[] { lesson.CourseId, lesson.LessonActCount, lesson.DblLessonActCount });
            }
        }

        [Fact]
        public void FixedActsDraggedInTwoGradesAreAllSavedAndFixTheClassActs()
        {
            using (var c = Open())
            {
                var sln = c.Design.NowSolution.AutoId;
                // A second grade with its own class gives the grade grid a second row. Its Chinese
                // lesson has 3 lessons and 1 double, so 1 single act and 1 double act.
                var grade2 = c.Design.BaseDataMng.GradeMng.Add(new EnVCGrade { SolutionId = sln, Name = "初二" }).Key;
                var squad3 = c.Design.BaseDataMng.SquadMng.Add(new EnVCSquad { SolutionId = sln, GradeId = grade2.AutoId, Name = "初二(1)班" }).Key;
                c.Design.LessonMng.SetGradeLesson(new List<EnVCGradeLesson>
                {
                    new EnVCGradeLesson { SolutionId = sln, GradeId = c.Grade.AutoId, CourseId = c.Math.AutoId, LessonActCount = 2 },
                    new EnVCGradeLesson { SolutionId = sln, GradeId = grade2.AutoId, CourseId = c.Chinese.AutoId, LessonActCount = 3, DblLessonActCount = 1 }
                }, false);
                // Selects the grade row by index, takes the first act of that grade's act grid,
                // and finds the cell of the fixed-lesson grid at the time. Control.OnDragDrop is
                // protected, so reflection raises the drop on that cell as a real drag would.
                Action<Form, int, VcTime> drop = (f, grade, time) =>
                {
                    Select(f, "GradeGrid", x => x.Index == grade);
                    var act = Rows(f, "GradeLsnActGrid")[0].DataBoundItem;
                    var cell = Find<GradeFixedLsnEditGrid>(f, "gradeFixedLsnEditGrid1").EachCell().Single(x => x.Time == time);
                    // The DataObject wraps the grid row's bound act, which the drop handler reads.
                    // Key state 1 and Move are what a left-button move produces.
                    var args = new DragEventArgs(new DataObject(act), 1, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
                    typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cell, new object[] { args });
                };
                var form = new GradeFixedLsnMngFm();
                Run(() => form.ShowDialog(), f => Steps(f, () => drop(f, 0, T(0, 1)), () => drop(f, 1, T(1, 2)), () => Click(f, "OkBtn")));
                var lessons = c.Design.LessonMng;
                // The grade's fixed-act list also holds unplaced entries with TimeValue 0, so
                // those are filtered out.
                Assert.Equal(new[] { T(0, 1).Int32Value }, lessons.GetGradeFixedLesson(c.Grade).Where(x => x.TimeValue != 0).Select(x => x.TimeValue));
                var fixedAct = lessons.GetGradeFixedLesson(grade2).Single(x => x.TimeValue != 0);
                Assert.Equal(T(1, 2), fixedAct.Time);
                // The first act row of the second grade is its double act, and the dropped act
                // keeps that flag.
                Assert.True(fixedAct.IsDblLessonAct);
                var squadLesson = lessons.ListCommonLsn().Single(x => x.Squad1Id == squad3.AutoId);
                // Fixing the grade act also fixes the matching act of the class lesson at the same
                // time.
                var act = lessons.LessonProvider.ListLessonAct().Single(x => x.SquadLessonId == squadLesson.AutoId && x.IsFixed);
                Assert.Equal(T(1, 2), act.Time);
            }
        }

        [Fact]
        public void TeachersAndRoomsAreAppointedToTheSelectedClassLessons()
        {
            using (var c = Open())
            {
                // Math gets 4 lessons and Chinese 3, both without doubles, so both classes have
                // two class lessons each.
                c.SetLesson(c.Math, 4, 0);
                c.SetLesson(c.Chinese, 3, 0);
                var room = c.Design.BaseDataMng.ClassroomMng.Add(new EnVCClassroom { SolutionId = c.Design.NowSolution.AutoId, Name = "微机室" }).Key;
                var form = new AppointTeacherFm();
                Run(() => form.ShowDialog(), f => Steps(f, () =>
                {
                    // Both classes' math rows match, so one click appoints the teacher to both.
                    Select(f, "SquadLessonGrid", x => Equals(x.Cells["CourseName"].Value, "数学"));
                    Select(f, "TeacherGrid", x => Equals(x.Cells["Name"].Value, "张老师"));
                    Click(f, "AppointBtn");
                }, () => Click(f, "OkBtn")));
                var rooms = new AppointClassroomFm();
                Run(() => rooms.ShowDialog(), f => Steps(f, () =>
                {
                    // Only the first class's Chinese lesson is selected for the room.
                    Select(f, "SquadLessonGrid", x => Equals(x.Cells["CourseName"].Value, "语文") && Equals(x.Cells["SquadName"].Value, "初一(1)班"));
                    Select(f, "ClassroomGrid", x => Equals(x.Cells["Name"].Value, "微机室"));
                    Click(f, "button1");
                }, () => Click(f, "OkBtn")));
                var lessons = c.Design.LessonMng.ListCommonLsn().ToList();
                // Exactly the two math lessons got the teacher; no Chinese lesson did.
                Assert.Equal(new[] { c.Math.AutoId, c.Math.AutoId }, lessons.Where(x => x.Teacher1Id == c.Teacher.AutoId).Select(x => x.CourseId));
                var inRoom = lessons.Single(x => x.Classroom1Id == room.AutoId);
                Assert.Equal(new[] { c.Squad1.AutoId, c.Chinese.AutoId }, new[] { inRoom.Squad1Id, inRoom.CourseId });
            }
        }

        [Fact]
        public void ASpecialLessonIsAddedOnceItHasAClassThenEditedAndDeleted()
        {
            using (var c = Open())
            using (var form = new SpecialLsnMngFm())
            {
                form.Show();
                Application.DoEvents();
                // Used for the class and teacher selectors: every row is ticked, then OK.
                Action<Form> checkAll = f => Steps(f, () => Rows(f, "MainGrid").ForEach(x => x.Cells["Checked"].Value = true), () => Click(f, "OkBtn"));
                var texts = Run(() => Tool(form, "MainTs", "AddTs"), f =>
                {
                    // The edit form first sets kind index 1 and 2 lessons and presses OK before
                    // any class is chosen, which gives the error box. It then opens the class and
                    // teacher selectors, handled by checkAll, and presses OK again.
                    if (!(f is SpecialLsnEditFm)) checkAll(f);
                    else Steps(f, () =>
                    {
                        Find<ComboBox>(f, "KindCb").SelectedIndex = 1;
                        Find<NumericUpDown>(f, "LessonActCountNud").Value = 2;
                        Click(f, "OkBtn");
                    }, () => Click(f, "SquadsBtn"), () => Click(f, "TeachersBtn"), () => Click(f, "OkBtn"));
                });
                // The only message is the failure of the first OK, caused by the missing class.
                Assert.Equal(new[] { "新增失败，信息：特殊课务至少要有一个班级" }, texts);
                var added = c.Design.LessonMng.ListSpecialLsnLsn().Single();
                // Kind index 1 of the combo box is stored as SelfStudy.
                Assert.Equal(LessonKind.SelfStudy, added.LessonKind);
                Assert.Equal(new[] { c.Squad1.AutoId, c.Squad2.AutoId }, added.EachSquadId());
                Assert.Equal(new[] { c.Teacher.AutoId }, added.EachTeacherId());
                // The main grid is refreshed, and the chosen classes' names are joined with
                // commas.
                Assert.Equal("初一(1)班,初一(2)班", Rows(form, "MainGrid").Single().Cells["SquadNames"].Value);

                // Selects the single row so that the edit tool acts on it.
                Select(form, "MainGrid", x => true);
                Run(() => Tool(form, "MainTs", "EditTs"), f => Steps(f, () => Find<NumericUpDown>(f, "LessonActCountNud").Value = 3, () => Click(f, "OkBtn")));
                Assert.Equal(3, c.Design.LessonMng.ListSpecialLsnLsn().Single().LessonActCount);
                Assert.Equal(3, Rows(form, "MainGrid").Single().Cells["LessonActCount"].Value);
                // With 3 lessons and no doubles, the edited special lesson has 3 acts.
                Assert.Equal(3, c.Design.LessonMng.LessonProvider.ListLessonAct().Count);

                // No dialog handler is needed; Yes answers the delete confirmation.
                texts = Run(() => Tool(form, "MainTs", "DeleteTs"), null, DialogResult.Yes);
                Assert.StartsWith("试图删除: ", texts.Single());
                Assert.Empty(c.Design.LessonMng.ListSpecialLsnLsn());
                Assert.Empty(Rows(form, "MainGrid"));
            }
        }

        [Fact]
        public void GradeLessonsAreExportedPerGradeAndTheirRowsImported()
        {
            using (var c = Open())
            {
                c.SetLesson(c.Math, 4, 1);
                // Clones of the math class lessons get the teacher and are passed to
                // AppointLessonTeacher, which stores the change.
                var math = c.Design.LessonMng.ListCommonLsn().Where(x => x.CourseId == c.Math.AutoId).Select(x => x.Clone()).ToList();
                math.ForEach(x => x.Teacher1Id = c.Teacher.AutoId);
                c.Design.LessonMng.AppointLessonTeacher(math);
                HSSFWorkbook book;
                string file;
                using (var form = new GradeLessonExportFm()) Assert.Equal("成功导出年级课务到文件：<file>", Export(form, out file, out book));
                // One sheet, since the solution has one grade, named after that grade.
                Assert.Equal(1, book.NumberOfSheets);
                var head = SheetRow(book, "初一", 0).ToList();
                Assert.DoesNotContain("检查结果", head);
                var row = SheetRow(book, "初一", 2);
                // Columns are found by their header text, so the assertion does not depend on
                // column order. Row 2 is the second class's math lesson.
                Assert.Equal(new[] { "初一(2)班", "数学", "4", "张老师" }, new[] { "班级全称", "课程", "课节数", "教师" }.Select(x => row[head.IndexOf(x)]));

                // The import reads the sheets through Jet OLE DB, which this machine lacks; the rows
                // it would give are stored by the form's next step.
                using (var form = new GradeLessonImportFm()) Assert.StartsWith("导入年级课务失败，信息：", Import(form, file));
                var rows = new List<ViewGradeLesson_ImportExportAptTcher>
                {
                    new ViewGradeLesson_ImportExportAptTcher { SquadName = "初一(2)班", CourseName = "数学", LessonActCount = 6 },
                    new ViewGradeLesson_ImportExportAptTcher { SquadName = "初二(1)班", CourseName = "语文", LessonActCount = 2 },
                    new ViewGradeLesson_ImportExportAptTcher { SquadName = "初一(1)班", CourseName = "语文", LessonActCount = 2, TeacherName = "张老师" }
                };
                // The form's static Import stores parsed rows without any file or form.
                var result = GradeLessonImportFm.Import(rows);
                // Two rows are stored and one is reported invalid. That is the row naming a class
                // the session does not have.
                Assert.Equal("导入年级课务 2 行，无效 1 行", result.Text);
                // Each row is marked as a change to an existing lesson, as invalid (null), or as a
                // new lesson.
                Assert.Equal(new[] { "修改", null, "新增" }, rows.Select(x => x.Changing));
                // Ordering by "not math" puts math first. The grade lessons read back as math 6/1,
                // its double kept from before, and Chinese 2/0.
                Assert.Equal(new[] { "6/1", "2/0" }, c.Design.LessonMng.ListGradeLesson().OrderBy(x => x.CourseId != c.Math.AutoId).Select(x => x.LessonActCount + "/" + x.DblLessonActCount));
                var lessons = c.Design.LessonMng.ListCommonLsn().ToList();
                // The imported math row names no teacher, so the class lesson's teacher is cleared
                // to 0.
                Assert.Equal(0, lessons.Single(x => x.Squad1Id == c.Squad2.AutoId && x.CourseId == c.Math.AutoId).Teacher1Id);
                Assert.Equal(c.Teacher.AutoId, lessons.Single(x => x.Squad1Id == c.Squad1.AutoId && x.CourseId == c.Chinese.AutoId).Teacher1Id);
            }
        }

        [Fact]
        public void SpecialLessonsAreExportedToTheirSheetAndTheirRowsImported()
        {
            using (var c = Open())
            {
                var sln = c.Design.NowSolution.AutoId;
                c.Design.LessonMng.AddSpecialLsn(new EnVCSquadLesson { SolutionId = sln, LessonKind = LessonKind.SelfStudy, LessonActCount = 2, Squad1Id = c.Squad1.AutoId, Squad2Id = c.Squad2.AutoId, Teacher1Id = c.Teacher.AutoId });
                HSSFWorkbook book;
                string file;
                using (var form = new SpecialLsnExportFm()) Assert.Equal("成功导出特殊课务到文件：<file>", Export(form, out file, out book));
                // The first 11 cells of data row 1. Empty cells appear as "" for the missing
                // course and class slots.
                Assert.Equal(new[] { "辅导课", "", "2", "0", "初一(1)班", "初一(2)班", "", "", "", "", "张老师" }, SheetRow(book, "特殊课务安排", 1).Take(11));

                using (var form = new SpecialLsnImportFm()) Assert.StartsWith("导入特殊课务失败，信息：", Import(form, file));
                var rows = new List<EtpSpecialLsn>
                {
                    new EtpSpecialLsn { LessonKind = "正课", CourseName = "数学", LessonActCount = 3, DblLessonActCount = 1, Squad1Name = "初一(1)班", Teacher1Name = "张老师" },
                    new EtpSpecialLsn { LessonKind = "正课", CourseName = "数学", LessonActCount = 2, Squad1Name = "初一(1)班", Teacher1Name = "李老师" },
                    new EtpSpecialLsn { LessonKind = "辅导课", LessonActCount = 4, Squad1Name = "初一(2)班", Squad2Name = "初一(1)班" }
                };
                // The second row is reported invalid and not stored; the other two rows become
                // special lessons.
                var result = SpecialLsnImportFm.Import(rows, true);
                Assert.Equal("导入特殊课务 2 条，无效的行：2", result.Text);
                var specials = c.Design.LessonMng.ListSpecialLsnLsn().OrderBy(x => x.LessonKind).ToList();
                // Ordering by LessonKind puts Normal before SelfStudy. The self-study row names no
                // course, so its CourseId is 0.
                Assert.Equal(new[] { "Normal 3/1 " + c.Math.AutoId, "SelfStudy 4/0 0" }, specials.Select(x => x.LessonKind + " " + x.LessonActCount + "/" + x.DblLessonActCount + " " + x.CourseId));
                Assert.Equal(c.Teacher.AutoId, specials[0].Teacher1Id);
            }
        }

        [Fact]
        public void LessonCountsGiveAJointLessonToEachClassAndItsTeacherOnceAndAreExported()
        {
            using (var c = Open())
            {
                c.SetLesson(c.Math, 4, 0);
                // Only the first class's math lesson gets the teacher.
                var lesson = c.Design.LessonMng.ListCommonLsn().Single(x => x.Squad1Id == c.Squad1.AutoId).Clone();
                lesson.Teacher1Id = c.Teacher.AutoId;
                c.Design.LessonMng.AppointLessonTeacher(new List<EnVCSquadLesson> { lesson });
                c.Design.LessonMng.AddSpecialLsn(new EnVCSquadLesson { SolutionId = c.Design.NowSolution.AutoId, LessonKind = LessonKind.SelfStudy, LessonActCount = 2, Squad1Id = c.Squad1.AutoId, Squad2Id = c.Squad2.AutoId, Teacher1Id = c.Teacher.AutoId });
                HSSFWorkbook book;
                string file;
                using (var form = new LsnActCountFm_Squad())
                {
                    Assert.Equal("成功导出班级课时统计到文件：<file>", Export(form, out file, out book));
                    Assert.Equal("正课课节", Find<DataGridView>(form, "MainGrid").Columns["NormalLessonCount"].HeaderText);
                    // Each of the two classes shows 4 normal lessons and 2 self-study lessons,
                    // because the joint special lesson counts for both classes.
                    Assert.Equal(new object[] { 4, 2, 4, 2 }, Rows(form, "MainGrid").SelectMany(x => new[] { x.Cells["NormalLessonCount"].Value, x.Cells["SelfStudyLessonCount"].Value }));
                }
                // Sheet row 2 holds the second class.
                Assert.Equal(new[] { "初一", "初一(2)班", "2班", "", "4", "2" }, SheetRow(book, "班级课时统计", 2));
                using (var form = new LsnActCountFm_Teacher())
                {
                    form.Show();
                    Application.DoEvents();
                    // The teacher has 4 normal lessons from one class's math lesson. The joint
                    // special lesson adds 2 self-study lessons only once, although it spans two
                    // classes.
                    Assert.Equal(new object[] { "张老师", 4, 2 }, new[] { "TeacherName", "NormalLessonCount", "SelfStudyLessonCount" }.Select(x => Rows(form, "MainGrid").Single().Cells[x].Value));
                }
            }
        }
    }
}
