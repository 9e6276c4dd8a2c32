/*
 * Drives the client's base-data manager, wizard, export and picker forms the way a user would,
 * over a ClientSession whose solution already holds one grade, two classes, two courses and a
 * teacher. Each test checks both the message-box texts and the data the business logic lists
 * afterwards. A modal dialog blocks the call that opens it, so Run wraps that call in
 * ModalAnswers, which hands each shown dialog to a callback and answers message boxes. Steps then
 * queues the user's actions on a WinForms timer that only moves on when no message box is open.
 * Manager forms are shown and pumped with Application.DoEvents before their toolbar is used, and
 * every dialog seen is disposed once its call returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.BaseDataMng;
using Evrinia.SimpleVC.ClientApp.BaseDataSelect;
using Evrinia.SimpleVC.Model;
using NPOI.HSSF.UserModel;
using TorsaRen.ExcelImportExportImpl_Aspose;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The base-data jobs through their forms, driven as a user would over the stand-in server.
    /// </summary>
    public class BaseDataFormTests
    {
        /// <summary>
        /// Text of the box an edit form raises when another row already uses the name;
        /// AssertMaintained expects it as the first text of the run.
        /// </summary>
        private const string Duplicate = "名称重复，请重新输入";

        /// <summary>
        /// The WinFmApp statics for Excel binding, import/export and user configuration are set
        /// before any form is made, and the configuration can only be read once the session has
        /// logged in. The caller disposes the session.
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
        /// Searches all nested children and takes the first control of that name. If none is found
        /// this gives IndexOutOfRangeException, and a control of another type gives
        /// InvalidCastException, so a renamed control fails the test at once.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        /// <summary>
        /// A message box is spotted among Application.OpenForms by the type name of its form,
        /// MessageBoxForm; Steps waits while one is open.
        /// </summary>
        private static bool MessageBoxOpen()
        {
            return Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "MessageBoxForm");
        }

        /// <summary>
        /// Runs the steps on a dialog, each once the message boxes of the one before are answered,
        /// until the dialog closes.
        /// </summary>
        private static void Steps(Form form, params Action[] steps)
        {
            int i = 0;
            // A WinForms timer ticks on the UI thread from the message loop that ShowDialog runs,
            // so the steps can act while the call that opened the dialog is still blocked.
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                // The timer stops once the dialog is hidden or every step has run. A tick during
                // an open message box does nothing, so in the steps (fill, OK, Cancel) a refusal
                // box raised by OK is answered before Cancel runs, at least 150 ms later.
                if (!form.Visible || i == steps.Length) timer.Dispose();
                else if (!MessageBoxOpen()) steps[i++]();
            };
            timer.Start();
        }

        /// <summary>
        /// Does what opens a dialog, answers its message boxes, and gives their texts. The dialogs are
        /// disposed afterwards, as Mono's finalizer fails on a form left undisposed.
        /// </summary>
        private static List<string> Run(Action open, Action<Form> dialog, params DialogResult[] answers)
        {
            // Every form handed to the Dialog callback is kept so it can be disposed once open
            // returns, which for ShowDialog is after the dialog has closed.
            var shown = new List<Form>();
            using (var modal = new ModalAnswers(answers))
            {
                // dialog is null for the deletes here, which need only their confirmation box
                // answered.
                modal.Dialog = f => { shown.Add(f); dialog?.Invoke(f); };
                open();
                shown.ForEach(x => x.Dispose());
                // Texts is read before ModalAnswers is disposed at the end of the using block.
                return modal.Texts;
            }
        }

        private static void Toolbar(Form form, string name)
        {
            // The item is looked up by name; a missing name gives null and so a
            // NullReferenceException.
            Find<ToolStrip>(form, "MainTs").Items[name].PerformClick();
        }

        /// <summary>
        /// Picks a file in the file dialog as a user would.
        /// </summary>
        private static void ChooseFile(Form dialog, string file)
        {
            // The file dialog comes as a Form with its own controls. Of its combo boxes, the one
            // of exactly type ComboBox with the editable DropDown style takes the file name, and
            // controls of types derived from ComboBox are passed over.
            dialog.Controls.OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            // The button is found by its text, Save or Open, so one helper serves both the
            // export's save dialog and the import's open dialog.
            dialog.Controls.OfType<Button>().First(x => x.Text == "Save" || x.Text == "Open").PerformClick();
        }

        /// <summary>
        /// In a manager form: adds a row named name through its edit form, edits it keeping the name,
        /// adds the name again, and deletes the first row; gives the message texts.
        /// </summary>
        private static List<string> AddEditDuplicateDelete(Form manager, string name, Action<Form> fill)
        {
            // Showing the form and pumping the message queue once lets it load its grid before the
            // toolbar is used.
            manager.Show();
            Application.DoEvents();
            var texts = new List<string>();
            // Cancel is the third step so the edit form closes when OK leaves it open, as after a
            // refused duplicate name. If OK closes it, the timer stops and Cancel never runs.
            Action<Form> add = f => Steps(f, () => { fill(f); Find<TextBox>(f, "NameTb").Text = name; }, () => Click(f, "OkBtn"), () => Click(f, "CancelBtn"));
            texts.AddRange(Run(() => Toolbar(manager, "AddTs"), add));
            // The edit opens on the current row, which AssertMaintained later shows to be the row
            // just added. Only its Sequence becomes 9 and its name is kept, so saving it must not
            // count as a duplicate of itself.
            texts.AddRange(Run(() => Toolbar(manager, "EditTs"), f => Steps(f, () => Find<TextBox>(f, "SequenceTb").Text = "9", () => Click(f, "OkBtn"), () => Click(f, "CancelBtn"))));
            // Adding the same name a second time gives the duplicate refusal, the first text that
            // AssertMaintained expects.
            texts.AddRange(Run(() => Toolbar(manager, "AddTs"), add));
            var grid = Find<DataGridView>(manager, "MainGrid");
            // Clearing the selection before making row 0 current keeps the delete to that one row.
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // The deletion's confirmation box is answered Yes; its text, starting with 试图删除, is
            // the second one collected.
            texts.AddRange(Run(() => Toolbar(manager, "DeleteTs"), null, DialogResult.Yes));
            manager.Close();
            return texts;
        }

        /// <summary>
        /// Checks a run of AddEditDuplicateDelete: exactly two texts, the duplicate refusal and
        /// then the confirmation naming deleted. It also checks that the added row has Sequence 9
        /// and that deleted, the grid's first row before the delete, is gone.
        /// </summary>
        private static void AssertMaintained<T>(List<string> texts, IList<T> rows, string name, string deleted) where T : IViewEntity
        {
            Assert.Equal(Duplicate, texts[0]);
            Assert.StartsWith("试图删除: " + deleted, texts[1]);
            Assert.Equal(2, texts.Count);
            Assert.Equal("9", rows.Single(x => x.Name == name).Sequence);
            Assert.DoesNotContain(rows, x => x.Name == deleted);
        }

        [Fact]
        public void GradesAreMaintainedAndAGradeTakesItsClassesWhenDeleted()
        {
            using (var c = Open())
            {
                // The session's only grade is 初一, so the run adds 初二, edits it and adds it again,
                // then deletes 初一. Both session classes belong to 初一, which is why no class is
                // left.
                var texts = AddEditDuplicateDelete(new GradeMngFm(), "初二", f => { });
                AssertMaintained(texts, c.Design.BaseDataMng.GradeMng.ListGrade(), "初二", "初一");
                Assert.Empty(c.Design.BaseDataMng.SquadMng.ListSquad());
            }
        }

        [Fact]
        public void ClassesAreMaintainedWithTheirGrade()
        {
            using (var c = Open())
            {
                // Grade index 0 is the session's only grade, 初一; row 0 of the grid, 初一(1)班, is the
                // one deleted.
                var texts = AddEditDuplicateDelete(new SquadMngFm(), "初一(3)班", f => Find<ComboBox>(f, "GradeCb").SelectedIndex = 0);
                var squads = c.Design.BaseDataMng.SquadMng.ListSquad();
                AssertMaintained(texts, squads, "初一(3)班", "初一(1)班");
                Assert.Equal(c.Grade.AutoId, squads.Single(x => x.Name == "初一(3)班").GradeId);
            }
        }

        /// <summary>
        /// Selects the first and the last of the three rows of the manager, the last current, deletes
        /// them, and gives the names left in its grid.
        /// </summary>
        private static IEnumerable<string> DeleteFirstAndLast(Form form)
        {
            using (form)
            {
                form.Show();
                Application.DoEvents();
                var grid = Find<DataGridView>(form, "MainGrid");
                Assert.Equal(3, grid.Rows.Count);
                // DataGridView refuses an invisible cell as current, so the first visible cell of
                // row 2 is taken. Row 0 is then selected as well, so the delete has two rows to
                // take.
                grid.CurrentCell = grid.Rows[2].Cells.Cast<DataGridViewCell>().First(x => x.Visible);
                grid.Rows[0].Selected = true;
                Run(() => Toolbar(form, "DeleteTs"), null, DialogResult.Yes);
                // The names are copied with ToList here, because a lazy Select over the grid would
                // only run after the using block has disposed the form.
                return grid.Rows.Cast<DataGridViewRow>().Select(x => ((IViewEntity)x.DataBoundItem).Name).ToList();
            }
        }

        [Fact]
        public void DeletingSeveralClassesTakesJustThoseFromTheGrid()
        {
            using (var c = Open())
            {
                var squads = c.Design.BaseDataMng.SquadMng;
                // A third class gives the three rows DeleteFirstAndLast expects. Deleting 初一(1)班
                // and 初一(3)班 leaves only 初一(2)班, in the data as in the grid.
                squads.Add(new EnVCSquad { SolutionId = c.Design.NowSolution.AutoId, GradeId = c.Grade.AutoId, Name = "初一(3)班" });
                var names = DeleteFirstAndLast(new SquadMngFm());
                Assert.Equal(new[] { "初一(2)班" }, squads.ListSquad().Select(x => x.Name));
                Assert.Equal(new[] { "初一(2)班" }, names);
            }
        }

        [Fact]
        public void DeletingSeveralCoursesTeachersOrRoomsTakesJustThoseFromTheGrid()
        {
            using (var c = Open())
            {
                var sln = c.Design.NowSolution.AutoId;
                var bd = c.Design.BaseDataMng;
                // Each manager gets three rows: courses 数学, 语文 and 英语; teachers 张老师, 李老师 and 王老师;
                // and rooms 101 to 103, as the session adds no rooms.
                bd.CourseMng.Add(new EnVCCourse { SolutionId = sln, Name = "英语" });
                bd.TeacherMng.Add(new EnVCTeacher { SolutionId = sln, Name = "李老师" });
                bd.TeacherMng.Add(new EnVCTeacher { SolutionId = sln, Name = "王老师" });
                foreach (var name in new[] { "101", "102", "103" }) bd.ClassroomMng.Add(new EnVCClassroom { SolutionId = sln, Name = name });
                var courses = DeleteFirstAndLast(new CourseMngFm());
                Assert.Equal(bd.CourseMng.ListCourse().Select(x => x.Name), courses);
                var teachers = DeleteFirstAndLast(new TeacherMngFm());
                Assert.Equal(bd.TeacherMng.ListTeacher().Select(x => x.Name), teachers);
                var rooms = DeleteFirstAndLast(new ClassroomMngFm());
                Assert.Equal(bd.ClassroomMng.ListClassroom().Select(x => x.Name), rooms);
                // With the first and the last row gone, each grid, and so each list, holds just
                // one name.
                Assert.All(new[] { courses, teachers, rooms }, x => Assert.Single(x));
            }
        }

        [Fact]
        public void CoursesAreMaintained()
        {
            using (var c = Open())
            {
                // ShortNameTb is filled for the new course. The deleted first row is 数学, which the
                // session adds before 语文.
                var texts = AddEditDuplicateDelete(new CourseMngFm(), "英语", f => Find<TextBox>(f, "ShortNameTb").Text = "英");
                AssertMaintained(texts, c.Design.BaseDataMng.CourseMng.ListCourse(), "英语", "数学");
            }
        }

        [Fact]
        public void TeachersAreMaintainedWithTheirMainCourse()
        {
            using (var c = Open())
            {
                // The main course is typed into the combo box's text. After 张老师 is deleted, 李老师 is
                // the single teacher left and keeps 语文.
                var texts = AddEditDuplicateDelete(new TeacherMngFm(), "李老师", f => Find<ComboBox>(f, "MainCourseCb").Text = "语文");
                var teachers = c.Design.BaseDataMng.TeacherMng.ListTeacher();
                AssertMaintained(texts, teachers, "李老师", "张老师");
                Assert.Equal("语文", teachers.Single().MainCourse);
            }
        }

        [Fact]
        public void ClassroomsAreMaintainedWithTheirType()
        {
            using (var c = Open())
            {
                var rooms = c.Design.BaseDataMng.ClassroomMng;
                // The session adds no rooms, so 操场 is added to be the first row that the run
                // deletes.
                rooms.Add(new EnVCClassroom { SolutionId = c.Design.NowSolution.AutoId, Name = "操场" });
                // Kind index 1 has to give ClassroomType.Special, as the last assertion checks for
                // the room that remains.
                var texts = AddEditDuplicateDelete(new ClassroomMngFm(), "物理实验室", f => Find<ComboBox>(f, "KindCb").SelectedIndex = 1);
                AssertMaintained(texts, rooms.ListClassroom(), "物理实验室", "操场");
                Assert.Equal(ClassroomType.Special, rooms.ListClassroom().Single().TheType);
            }
        }

        [Fact]
        public void WizardsAddTheRowsWhoseNamesAreFree()
        {
            using (var c = Open())
            {
                // 初一 and 高一 are checked with 3 classes each. 初一 already has (1) and (2), so only
                // 初一(3)班 is new there, and with the three of 高一 the wizard reports 4.
                var texts = Run(() => new SquadWizardFm().ShowDialog(), f => Steps(f, () =>
                {
                    var grades = Find<CheckedListBox>(f, "GradeList");
                    grades.SetItemChecked(grades.Items.IndexOf("初一"), true);
                    grades.SetItemChecked(grades.Items.IndexOf("高一"), true);
                    Find<NumericUpDown>(f, "CountNud").Value = 3;
                }, () => Click(f, "OkBtn")));
                Assert.Equal("成功增加班级数据 4条", texts.Single());
                var bd = c.Design.BaseDataMng;
                // 高一 did not exist before, so the wizard created it; Single fails if it was made
                // twice.
                var high = bd.GradeMng.ListGrade().Single(x => x.Name == "高一");
                Assert.Equal(new[] { "高一(1)班/1班", "高一(2)班/2班", "高一(3)班/3班" }, bd.SquadMng.ListSquad().Where(x => x.GradeId == high.AutoId).Select(x => x.Name + "/" + x.ShortName));
                Assert.Equal(3, bd.SquadMng.ListSquad().Count(x => x.GradeId == c.Grade.AutoId));

                // Of the four lines, 张老师 already exists and the blank line is skipped, so 2
                // teachers are added. A name followed by a space and a course, as in 王老师 数学, sets
                // that main course.
                texts = Run(() => new TeacherWizardFm().ShowDialog(), f => Steps(f, () => Find<TextBox>(f, "NamesTb").Text = "张老师\r\n王老师 数学\r\n\r\n赵老师", () => Click(f, "OkBtn")));
                Assert.Equal("成功增加教师数据 2条", texts.Single());
                Assert.Equal(new[] { "张老师", "王老师:数学", "赵老师" }, bd.TeacherMng.ListTeacher().Select(x => x.Name + (x.MainCourse == null ? "" : ":" + x.MainCourse)));
            }
        }

        [Fact]
        public void TheBaseDataExportWritesTheFourSheets()
        {
            using (var c = Open())
            {
                // A special room gives the 场地 sheet a row whose kind is written as 专业教室.
                c.Design.BaseDataMng.ClassroomMng.Add(new EnVCClassroom { SolutionId = c.Design.NowSolution.AutoId, Name = "微机室", TheType = ClassroomType.Special });
                // A fresh file name in the temp folder keeps a run from meeting a file left by an
                // earlier one.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
                using (var form = new BaseDataExportFm())
                {
                    form.Show();
                    Application.DoEvents();
                    var texts = Run(() => Toolbar(form, "ExportTs"), f => ChooseFile(f, file));
                    Assert.Equal("成功导出基础数据到文件：" + file, texts.Single());
                }
                using (var stream = File.OpenRead(file))
                {
                    var book = new HSSFWorkbook(stream);
                    // The sheets come in the order classes, teachers, courses, rooms, and their
                    // data start after one row. So row 2 of 班级 is the second class, 初一(2)班, with
                    // its grade first and its short name third, and row 2 of 课程 is 语文.
                    Assert.Equal(new[] { "班级", "教师", "课程", "场地" }, Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName));
                    Func<string, int, string[]> row = (sheet, i) => book.GetSheet(sheet).GetRow(i).Cells.Select(x => x.StringCellValue).ToArray();
                    Assert.Equal(new[] { "初一", "初一(2)班", "2班" }, row("班级", 2).Take(3));
                    Assert.Equal("张老师", row("教师", 1)[0]);
                    Assert.Equal(new[] { "语文", "语" }, row("课程", 2).Take(2));
                    Assert.Equal(new[] { "微机室", "专业教室" }, row("场地", 1).Take(2));
                }

                // The import reads the sheets through Jet OLE DB, which this machine lacks: it says so
                // and changes nothing.
                using (var form = new BaseDataImportFm())
                {
                    form.Show();
                    Application.DoEvents();
                    // The teacher is removed first, so an import that did take effect would bring
                    // 张老师 back and the empty-list check would fail.
                    c.Design.BaseDataMng.TeacherMng.Remove(c.Teacher);
                    var texts = Run(() => Toolbar(form, "ImportTs"), f => ChooseFile(f, file));
                    Assert.StartsWith("导入基础数据失败，信息：", texts.Single());
                    Assert.Empty(c.Design.BaseDataMng.TeacherMng.ListTeacher());
                }
            }
        }

        [Fact]
        public void AMultiPickerKeepsItsPreselectionAndRefusesMoreThanItsMaximum()
        {
            using (var c = Open())
            {
                // Preselected by id alone, as the group editor does.
                var form = new SquadMultiSltFm { MaxCount = 1, Values = new List<EnVCSquad> { new EnVCSquad { AutoId = c.Squad1.AutoId }, new EnVCSquad { AutoId = c.Squad2.AutoId } } };
                DialogResult result = DialogResult.None;
                // MaxCount 1 against two preselected classes makes the first OK refuse with the
                // maximum message. Unchecking row 0, 初一(1)班, leaves one, and the second OK closes
                // the dialog with OK.
                var texts = Run(() => result = form.ShowDialog(), f => Steps(f, () => Click(f, "OkBtn"), () =>
                {
                    var grid = Find<DataGridView>(f, "MainGrid");
                    grid.Rows[0].Cells["Checked"].Value = false;
                }, () => Click(f, "OkBtn")));
                Assert.Equal(new[] { "选择数不得大于：1" }, texts);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(c.Squad2.AutoId, form.Values.Single().AutoId);
            }
        }

        [Fact]
        public void ATeacherPickerNarrowsToTheMainCourseAndGivesTheChoiceOrNone()
        {
            using (var c = Open())
            {
                // Only 李老师 has 数学 as main course and 张老师 has none, so narrowing to the picker's
                // MainCourse leaves one row, which OK picks.
                var other = c.Design.BaseDataMng.TeacherMng.Add(new EnVCTeacher { SolutionId = c.Design.NowSolution.AutoId, Name = "李老师", MainCourse = "数学" }).Key;
                var form = new TeacherSingleSltFm { MainCourse = c.Math };
                int shown = 0;
                Run(() => form.ShowDialog(), f => Steps(f, () => Find<CheckBox>(f, "MatchMainCourseCb").Checked = true, () =>
                {
                    shown = Find<DataGridView>(f, "MainGrid").Rows.Count;
                    Click(f, "OkBtn");
                }));
                Assert.Equal(1, shown);
                Assert.Equal(other.AutoId, form.Value.AutoId);

                // With AllowNull set and a preselected teacher, ClearBtn alone ends the dialog
                // with OK and a null Value.
                form = new TeacherSingleSltFm { AllowNull = true, Value = other };
                DialogResult result = DialogResult.None;
                Run(() => result = form.ShowDialog(), f => Steps(f, () => Click(f, "ClearBtn")));
                Assert.Equal(DialogResult.OK, result);
                Assert.Null(form.Value);
            }
        }

        [Fact]
        public void ATreePickerGivesTheCheckedClasses()
        {
            using (var c = Open())
            {
                // Only 初一(2)班 is preselected, by id alone, and it shows checked under the 初一 node.
                // Checking 初一(1)班 adds it, and the result lists (1) before (2).
                var form = new TreeMultiSltFm_Squad { Values = new List<EnVCSquad> { new EnVCSquad { AutoId = c.Squad2.AutoId } } };
                bool[] preselected = null;
                Run(() => form.ShowDialog(), f => Steps(f, () =>
                {
                    var grade = Find<TreeView>(f, "MainTv").Nodes["初一"];
                    preselected = grade.Nodes.Cast<TreeNode>().Select(x => x.Checked).ToArray();
                    grade.Nodes[0].Checked = true;
                }, () => Click(f, "OkBtn")));
                Assert.Equal(new[] { false, true }, preselected);
                Assert.Equal(new[] { c.Squad1.AutoId, c.Squad2.AutoId }, form.Values.Select(x => x.AutoId));
            }
        }
    }
}
