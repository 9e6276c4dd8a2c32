/*
 * Drives the timetable forms the way a user would: automatic scheduling, locking acts, and hand
 * moves by drag and drop. Each test builds a ClientSession and sets up its lessons through the
 * session's design and engine objects. Before any timetable window opens, the test points the
 * session's UI at an MdiHost, so engine messages reach the windows. The helpers walk control trees
 * to find timetable cells and raise a protected drop handler through reflection, so no real mouse
 * drag is needed. Modal dialogs and message boxes are answered through a ModalAnswers object,
 * whose Dialog callback and Texts list the tests set and read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.ScheduleV1;
using Evrinia.SimpleVC.ClientBizLogic.Cached;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// An MDI parent that hands the UI messages on to its timetable windows, as MainFm does.
    /// </summary>
    public class MdiHost : Form, IUIModule
    {
        /// <summary>
        /// A form can take this host as its MdiParent only while IsMdiContainer is true, so this is
        /// set in the constructor, before any child is opened.
        /// </summary>
        public MdiHost() { IsMdiContainer = true; }

        public void UIMessageHandler(Message_UI message, object data)
        {
            // Every MDI child that implements IUIModule gets the message. Children that do not
            // implement it are skipped by the null-conditional call, and with no children open
            // nothing happens.
            foreach (Form fm in MdiChildren) (fm as IUIModule)?.UIMessageHandler(message, data);
        }
    }

    /// <summary>
    /// Automatic scheduling, the lock manager and the timetable windows, through their forms.
    /// </summary>
    public class ScheduleFormTests
    {
        /// <summary>
        /// Times in these tests are all forenoon periods, so only the day index and the period
        /// order vary, for example T(1, 1) is day 1, period 1.
        /// </summary>
        private static VcTime T(int day, int order) { return new VcTime(day, VcTimeDaysSection.Forenoon, order); }

        /// <summary>
        /// Gives the two classes math, taught by the session's teacher.
        /// </summary>
        private static void MathByTeacher(ClientSession c, int periods)
        {
            // Creates the math lessons for the session's classes first, so there are common
            // lessons to assign a teacher to.
            c.SetLesson(c.Math, periods, 0);
            // Only the common lessons of the math course are taken, leaving any other course's
            // lessons without this teacher.
            var lessons = c.Design.LessonMng.ListCommonLsn().Where(x => x.CourseId == c.Math.AutoId).ToList();
            lessons.ForEach(x => x.Teacher1Id = c.Teacher.AutoId);
            // The Key of the returned pair is the success flag, so a refused assignment stops the
            // test here rather than later at a confusing assertion.
            Assert.True(c.Design.LessonMng.AppointLessonTeacher(lessons).Key);
        }

        /// <summary>
        /// Depth-first and pre-order: each child is yielded before its own descendants, so cells
        /// nested inside panels are found too.
        /// </summary>
        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control item in All(child)) yield return item;
            }
        }

        private static TeacherScheduleEditCell Cell(Form fm, VcTime time)
        {
            // Single throws when no cell, or more than one cell, shows the time, so a layout that
            // drops or repeats a time fails the test here.
            return All(fm).OfType<TeacherScheduleEditCell>().Single(x => x.Time == time);
        }

        /// <summary>
        /// Drops the act on the control as a drag of the user ends.
        /// </summary>
        private static void Drop(Control target, EnVCLessonActEgn act)
        {
            // The act travels inside a DataObject, with Move as both the allowed and the chosen
            // effect, as a real drag-move would carry it.
            var args = new DragEventArgs(new DataObject(act), 1, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            // OnDragDrop is protected on Control, so it is called through reflection. It raises
            // the DragDrop event synchronously, and the form's handlers have finished by the time
            // Drop returns.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { args });
        }

        private static T Open<T>(MdiHost host, T fm) where T : Form
        {
            // The parent is assigned before Show, so the form opens as a child of the host and
            // receives the messages the host relays.
            fm.MdiParent = host;
            fm.Show();
            // Pumping the pending messages lets the form finish loading and laying out its cells
            // before the test searches for them.
            Application.DoEvents();
            return fm;
        }

        [Fact]
        public void ScheduleFmRunsTheChosenKindAndShowsWhatIsLeftThenOffersOK()
        {
            using (var c = new ClientSession())
            {
                c.SetLesson(c.Math, 4, 1);
                var texts = new List<string>();
                using (var answers = new ModalAnswers())
                using (var fm = new ScheduleFm())
                {
                    // ShowDialog blocks the test until the dialog closes, so every step against
                    // the dialog runs inside this callback on the form it is given.
                    answers.Dialog = f =>
                    {
                        // OK starts disabled and is only used after runs have been made.
                        Assert.False(f.Controls.Find("OKBtn", true)[0].Enabled);
                        ((RadioButton)f.Controls.Find("ReScheduleRb", true)[0]).Checked = true;
                        ((Button)f.Controls.Find("RunBtn", true)[0]).PerformClick();
                        // The label is read after each run, because the second run overwrites it.
                        texts.Add(f.Controls.Find("ResultLb", true)[0].Text);
                        // Adding 40 Chinese periods between the runs gives the second run, which
                        // only handles failed acts, acts it cannot all place, so its text carries
                        // a count.
                        c.SetLesson(c.Chinese, 40, 0);
                        ((RadioButton)f.Controls.Find("OnlyFailedActRb", true)[0]).Checked = true;
                        ((Button)f.Controls.Find("RunBtn", true)[0]).PerformClick();
                        texts.Add(f.Controls.Find("ResultLb", true)[0].Text);
                        ((Button)f.Controls.Find("OKBtn", true)[0]).PerformClick();
                    };
                    // Clicking OK inside the callback ends the modal loop with OK as the result.
                    Assert.Equal(DialogResult.OK, fm.ShowDialog());
                }
                Assert.Equal("排课完成，所有课节均已安排", texts[0]);
                int left = c.Engine.GetFailedActList().FailedActCount;
                Assert.True(left > 0);
                // The expected text is built from the engine's failed-act count read after the
                // dialog closed, so the label and the engine must agree on that number.
                Assert.Equal("排课完成，尚存在待处理课节 " + left, texts[1]);
                // The math acts placed by the first run stay in the schedule through the second
                // run.
                Assert.All(c.Engine.GetEntitySchedule(c.Math), x => Assert.True(x.IsInSchedule));
                Assert.Equal(Message_UI.ScheduleSome, c.UI.Messages.Last());
            }
        }

        [Fact]
        public void LockActMngFmLocksAndUnlocksTheSelectedActs()
        {
            using (var c = new ClientSession())
            using (var fm = new LockActMngFm())
            {
                // The static user config is filled from this session before the form is shown.
                WinFmApp.UserConfig = c.Biz.GetUserConfig();
                c.SetLesson(c.Math, 2, 0);
                var gradeLesson = c.Design.LessonMng.ListGradeLesson().Single();
                // Fixes one of the grade's math lessons at day 0, period 1, so exactly one act
                // comes out as fixed after scheduling.
                var fixedAct = new EnVCGradeFixedLsnAct { SolutionId = gradeLesson.SolutionId, GradeLessonId = gradeLesson.AutoId, TimeValue = T(0, 1).Int32Value };
                Assert.True(c.Design.LessonMng.SetGradeFixedLesson(c.Grade, new[] { fixedAct }).Key);
                // The client module is synchronized before scheduling so the engine sees the fixed
                // lesson. Saving afterwards clears IsModified, which the unlock check at the end
                // relies on.
                c.Design.SynchronizationClientModule();
                c.Engine.Schedule(ScheduleKind.ReSchedule);
                c.Engine.Save();
                fm.Show();
                Application.DoEvents();
                var grid = (DataGridView)fm.Controls.Find("SquadLsnGrid", true)[0];
                var tools = ((ToolStrip)fm.Controls.Find("MTool", true)[0]).Items;
                // 2 periods for each of the 2 classes give 4 rows.
                Assert.Equal(4, grid.Rows.Count);
                var rows = grid.Rows.Cast<DataGridViewRow>().ToList();
                var plain = rows.First(x => !((ActTime)x.DataBoundItem).Act.IsFixed);
                var fixedRow = rows.First(x => ((ActTime)x.DataBoundItem).Act.IsFixed);
                // Setting CurrentCell selects that cell, so the selection is cleared afterwards,
                // and exactly the plain row and the fixed row end up selected.
                grid.CurrentCell = plain.Cells[0];
                grid.ClearSelection();
                plain.Selected = fixedRow.Selected = true;

                // The fixed act is not sent to the engine, nor marked locked.
                tools["LockTs"].PerformClick();
                // Of the two selected acts, only the plain one is locked.
                Assert.Equal(new[] { ((ActTime)plain.DataBoundItem).Act }, c.Engine.GetLockedActs().Where(x => x.IsLocked));
                Assert.True(c.Engine.IsModified);
                Assert.Equal(Message_UI.LockMng, c.UI.Messages.Last());
                // The row's state column is refreshed to show the locked text.
                Assert.Equal("锁定", plain.Cells["StateTxt"].Value);

                // Unlocking the same acts leaves none locked.
                tools["unLockTs"].PerformClick();
                Assert.DoesNotContain(c.Engine.GetLockedActs(), x => x.IsLocked);
                // After the unlock, the engine no longer reports a change, since the lock and
                // unlock cancel out against the saved state.
                Assert.False(c.Engine.IsModified);
            }
        }

        [Fact]
        public void AHandMoveInAClassTimetableShowsTheClashInTheTeachersAndTheWindowsCloseWithTheSolution()
        {
            using (var c = new ClientSession())
            using (var host = new MdiHost())
            {
                // Both classes get 2 math periods, and all of them are taught by the one session
                // teacher.
                MathByTeacher(c, 2);
                var a1 = c.Engine.GetEntitySchedule(c.Squad1)[0];
                var a2 = c.Engine.GetEntitySchedule(c.Squad2)[0];
                // Squad1's act goes to day 0 and Squad2's to day 1, so at first the teacher has no
                // two acts at the same time.
                c.Engine.MoveAct(a1, T(0, 1));
                c.Engine.MoveAct(a2, T(1, 1));
                // Saving clears IsModified, so the drop below can be shown to set it again.
                c.Engine.Save();
                Assert.False(c.Engine.IsModified);
                // Design mode and the host as UI must be set before the windows open, so the
                // engine's messages reach them through the host.
                c.Biz.Mode = ClientBizLogicMode.SolutionDesign;
                c.Biz.UI = host;
                host.Show();
                var squadFm = Open(host, new SquadScheduleEditFm { Squad = c.Squad1 });
                var teacherFm = Open(host, new TeacherScheduleEditFm { Teacher = c.Teacher });
                Assert.False(Cell(teacherFm, T(1, 1)).IsClash);

                // Moving a1 to day 1, period 1 puts both classes' acts of the same teacher at one
                // time.
                Drop(Cell(squadFm, T(1, 1)), a1);
                Assert.True(c.Engine.IsModified);
                Assert.Equal(T(1, 1), c.Engine.GetEntitySchedule(c.Squad1)[0].Time);
                // The cell the act left now holds no acts, and its ViewActs is null rather than an
                // empty list.
                Assert.Null(Cell(squadFm, T(0, 1)).ViewActs);
                var clash = Cell(teacherFm, T(1, 1));
                // The teacher's window, refreshed through the relayed message, shows both acts in
                // one cell and marks it as a clash. The class cell is marked too.
                Assert.Equal(2, clash.ViewActs.Count);
                Assert.True(clash.IsClash);
                Assert.True(Cell(squadFm, T(1, 1)).IsClash);

                // Closing the solution disposes every timetable window open under the host.
                c.Design.CloseSolution();
                Assert.True(squadFm.IsDisposed);
                Assert.True(teacherFm.IsDisposed);
            }
        }

        [Fact]
        public void DroppedActsChangePlacesWithTheirClassesActsLeaveOnThePendingListAndPendingActsArePlacedForTheClass()
        {
            using (var c = new ClientSession())
            using (var host = new MdiHost())
            using (var answers = new ModalAnswers())
            {
                // Three periods are created, but only two are placed, at periods 1 and 2 of day 0.
                // The third stays pending, which makes the pending grid's single row.
                c.SetLesson(c.Math, 3, 0);
                var acts = c.Engine.GetEntitySchedule(c.Squad1);
                c.Engine.MoveAct(acts[0], T(0, 1));
                c.Engine.MoveAct(acts[1], T(0, 2));
                c.Biz.Mode = ClientBizLogicMode.SolutionDesign;
                c.Biz.UI = host;
                host.Show();
                var fm = Open(host, new SquadScheduleEditFm { Squad = c.Squad1 });
                var pending = fm.Controls.Find("ToBeArrangedGrid", true)[0];
                Assert.Single(((DataGridView)pending).Rows.Cast<DataGridViewRow>());

                // Dropping acts[0] on the cell held by acts[1] swaps them: acts[0] moves to period
                // 2 and acts[1] moves to period 1.
                Drop(Cell(fm, T(0, 2)), acts[0]);
                Assert.Equal(new[] { T(0, 2), T(0, 1) }, c.Engine.GetEntitySchedule(c.Squad1).Take(2).Select(x => x.Time).ToArray());

                // The pending acts[2] is dropped on an occupied cell. The move is refused with a
                // message box, whose text ModalAnswers captures, and the act stays out of the
                // schedule.
                Drop(Cell(fm, T(0, 1)), acts[2]);
                Assert.Equal("调整课节失败, 信息: 班级在该时间已有课", answers.Texts.Single());
                Assert.False(c.Engine.GetEntitySchedule(c.Squad1)[2].IsInSchedule);

                // Dropping a placed act on the pending grid takes it out of the schedule and adds
                // it as a second pending row.
                Drop(pending, acts[1]);
                Assert.Equal(2, ((DataGridView)pending).Rows.Count);
                Assert.False(c.Engine.GetEntitySchedule(c.Squad1)[1].IsInSchedule);

                ((ToolStrip)fm.Controls.Find("MTool", true)[0]).Items["ScheduleFailActsTs"].PerformClick();
                Assert.All(c.Engine.GetEntitySchedule(c.Squad1), x => Assert.True(x.IsInSchedule));
                Assert.Empty(((DataGridView)pending).Rows);
                Assert.DoesNotContain(c.Engine.GetEntitySchedule(c.Squad2), x => x.IsInSchedule);
            }
        }

        [Fact]
        public void WithAutoSaveAHandMoveIsSavedAtOnce()
        {
            using (var c = new ClientSession())
            using (var host = new MdiHost())
            {
                c.SetLesson(c.Math, 1, 0);
                c.Biz.Mode = ClientBizLogicMode.SolutionDesign;
                c.Biz.UI = host;
                host.Show();
                var fm = Open(host, new SquadScheduleEditFm { Squad = c.Squad1 });
                // AutoSave is switched on after the window opens and before the drop, so it
                // applies to this move.
                DrawComm.ViewStyle.AutoSave = true;
                Drop(Cell(fm, T(2, 3)), c.Engine.GetEntitySchedule(c.Squad1)[0]);
                // The move reaches the server at once: the engine shows no unsaved change, and the
                // server's stored act has the new time value.
                Assert.False(c.Engine.IsModified);
                Assert.Equal(T(2, 3).Int32Value, c.Server.Packet(c.Design.NowSolution).LessonActs.Single(x => x.IsInSchedule).TimeValue);
            }
        }
    }
}
