/*
 * Drives the rule-setting forms through their dialogs and checks what they store through
 * RuleValueMng, RuleGroupMng and the double-lesson start times. Open starts a ClientSession and
 * sets the static WinFmApp members before any form is built. Run opens a dialog and feeds it steps
 * on a timer, waiting out each message box, while Paint writes rules straight into a form's
 * RuleValueEditPanel. Most tests end by running the engine through Schedule and checking that the
 * placed acts keep to the saved rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.RuleMng;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.ExcelImportExportImpl_Aspose;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The rule jobs through their forms over the stand-in server, and the engine keeping to what
    /// they set.
    /// </summary>
    public class RuleFormTests
    {
        /// <summary>
        /// Day 0 is the first day; all five times are forenoon periods.
        /// </summary>
        private static readonly VcTime Mon1 = T(0, VcTimeDaysSection.Forenoon, 1), Mon2 = T(0, VcTimeDaysSection.Forenoon, 2),
            Mon3 = T(0, VcTimeDaysSection.Forenoon, 3), Tue3 = T(1, VcTimeDaysSection.Forenoon, 3), Wed2 = T(2, VcTimeDaysSection.Forenoon, 2);

        private static VcTime T(int day, VcTimeDaysSection section, int order) { return new VcTime(day, section, order); }

        private static VcTimeValue<AbsRule> R(VcTime time, AbsRule rule) { return new VcTimeValue<AbsRule> { Time = time, Value = rule }; }

        private static string Text(IEnumerable<VcTimeValue<AbsRule>> values)
        {
            // Rules are sorted by Int32Value, giving a fixed string that can be compared whatever
            // order the stores return them in.
            return string.Join(",", values.OrderBy(x => x.Time.Int32Value).Select(x => x.Time + ":" + x.Value));
        }

        private static ClientSession Open()
        {
            var c = new ClientSession();
            // These static members are set before any form is built; the user config comes from
            // this session's server.
            WinFmApp.BindToExcel = new BindToExcelImpl();
            WinFmApp.ExcelImportExport = new ExcelImportExportImpl();
            WinFmApp.UserConfig = c.Biz.GetUserConfig();
            return c;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls; a missing name throws on [0], and the wrong control type
            // fails on the cast.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>
        /// Does what opens a dialog and runs the steps on it, each once the message boxes of the one
        /// before are answered (OK), until it closes; gives the message texts.
        /// </summary>
        private static List<string> Run(Action open, params Action<Form>[] steps)
        {
            // Keeps every dialog that was handed over, because ShowDialog does not dispose its
            // form; they are disposed once open returns.
            var shown = new List<Form>();
            using (var modal = new ModalAnswers())
            {
                modal.Dialog = f =>
                {
                    shown.Add(f);
                    int i = 0;
                    // Each modal dialog gets its own timer and starts again at the first step, so
                    // a dialog opened from inside another one would get the same steps.
                    var timer = new Timer { Interval = 150 };
                    timer.Tick += (s, e) =>
                    {
                        // The timer stops when the dialog is hidden or the steps run out; while
                        // any message box is open, no step runs and the tick waits.
                        if (!f.Visible || i == steps.Length) timer.Dispose();
                        else if (!Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "MessageBoxForm")) steps[i++](f);
                    };
                    timer.Start();
                };
                // open blocks while a modal loop runs, so it returns only after the dialog has
                // closed.
                open();
                shown.ForEach(x => x.Dispose());
                return modal.Texts;
            }
        }

        private static void Select(Form form, string grid, Func<DataGridViewRow, bool> row)
        {
            var view = Find<DataGridView>(form, grid);
            // Setting CurrentCell moves the grid's selection to the first row that matches; First
            // throws if none does.
            view.CurrentCell = view.Rows.Cast<DataGridViewRow>().First(row).Cells.Cast<DataGridViewCell>().Last();
        }

        /// <summary>
        /// Paints the rules on the form's rule panel, and moves the focus out of it.
        /// </summary>
        private static void Paint(Form form, params VcTimeValue<AbsRule>[] rules)
        {
            var panel = Find<RuleValueEditPanel>(form, "ruleEdit1");
            panel.Values = rules;
            // Raises the protected OnLeave through reflection, so the panel sees its Leave event
            // as it would on a real focus change, without the form being focused.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Opens the rule form, paints the rules of the row named so, and closes it with the button.
        /// </summary>
        private static void PaintRow(Form form, string grid, string name, string button, params VcTimeValue<AbsRule>[] rules)
        {
            // Runs three steps in order: select the row, paint the rules, then click the closing
            // button.
            Run(() => form.ShowDialog(), f => Select(f, grid, x => (string)x.Cells["Name"].Value == name), f => Paint(f, rules), f => Click(f, button));
        }

        private static void Toolbar(Form form, string strip, string item)
        {
            // Items is indexed by the item's Name; an unknown name gives null and throws here.
            Find<ToolStrip>(form, strip).Items[item].PerformClick();
        }

        private static List<EnVCLessonActEgn> Schedule(ClientSession c)
        {
            // The reschedule must succeed, and every act of both classes must have been placed.
            Assert.True(c.Engine.Schedule(ScheduleKind.ReSchedule).Key);
            var acts = c.Engine.GetEntitySchedule(c.Squad1).Concat(c.Engine.GetEntitySchedule(c.Squad2)).ToList();
            Assert.All(acts, x => Assert.True(x.IsInSchedule));
            return acts;
        }

        [Fact]
        public void RulesOfAClassAndATeacherAreSavedAndTheEngineKeepsToThem()
        {
            using (var c = Open())
            {
                c.SetLesson(c.Math, 3, 0);
                var lessons = c.Design.LessonMng.ListCommonLsn().ToList();
                // The teacher is given every common lesson, so the teacher's rule has acts to act
                // on.
                lessons.ForEach(x => x.Teacher1Id = c.Teacher.AutoId);
                Assert.True(c.Design.LessonMng.AppointLessonTeacher(lessons).Key);
                Run(() => new BaseDataRuleFm().ShowDialog(),
                    f => Select(f, "RuleGroupGrid", x => (string)x.Cells["Name"].Value == "初一(1)班"),
                    f => Paint(f, R(Mon1, AbsRule.Forbid), R(Tue3, AbsRule.Prefer)),
                    f => Select(f, "RuleGroupGrid", x => (string)x.Cells["Name"].Value == "张老师"),
                    f => Paint(f, R(Wed2, AbsRule.Best)),
                    // The type filter hides both; their edits are saved all the same.
                    f => Find<Control>(f, "whereCtlCodeIntCb1").Controls.OfType<ComboBox>().Single().SelectedIndex = 4,
                    f => Click(f, "OkBtn"));

                var rules = c.Design.RuleValueMng;
                // Both rules painted on the first class are stored, while the second class, which
                // was never painted, has none.
                Assert.Equal(Text(new[] { R(Mon1, AbsRule.Forbid), R(Tue3, AbsRule.Prefer) }), Text(rules.GetEntityRule(c.Squad1)));
                Assert.Equal(Text(new[] { R(Wed2, AbsRule.Best) }), Text(rules.GetEntityRule(c.Teacher)));
                Assert.Empty(rules.GetEntityRule(c.Squad2));

                Schedule(c);
                Assert.DoesNotContain(c.Engine.GetEntitySchedule(c.Squad1), x => x.Time == Mon1);
                // The Best rule drew one of the teacher's acts to Wed2.
                Assert.Contains(c.Engine.GetEntitySchedule(c.Teacher), x => x.Time == Wed2);
            }
        }

        [Fact]
        public void LessonKindAndCourseRulesAreSavedOnOkOnlyAndTheEngineKeepsToThem()
        {
            using (var c = Open())
            {
                c.SetLesson(c.Math, 4, 0);
                c.SetLesson(c.Chinese, 4, 0);
                // Cancel drops the painted rule, so nothing is stored for the kind.
                PaintRow(new LessonKindRuleFm(), "RuleGrid", "正课", "CancelBtn", R(Mon1, AbsRule.Forbid));
                Assert.Empty(c.Design.RuleValueMng.GetLessonKindRule(LessonKind.Normal));

                PaintRow(new LessonKindRuleFm(), "RuleGrid", "正课", "OkBtn", R(Mon1, AbsRule.Forbid));
                PaintRow(new CourseRuleFm(), "RuleGrid", "数学", "OkBtn", R(Mon2, AbsRule.Forbid));
                var rules = c.Design.RuleValueMng;
                Assert.Equal(Text(new[] { R(Mon1, AbsRule.Forbid) }), Text(rules.GetLessonKindRule(LessonKind.Normal)));
                // The rule stays with the kind it was painted on; the other kind remains empty.
                Assert.Empty(rules.GetLessonKindRule(LessonKind.SelfStudy));
                Assert.Equal(Text(new[] { R(Mon2, AbsRule.Forbid) }), Text(rules.GetEntityRule(c.Math)));

                var acts = Schedule(c);
                Assert.DoesNotContain(acts, x => x.Time == Mon1);
                // Only Math is barred from Mon2; other courses may still be placed there.
                Assert.DoesNotContain(acts, x => x.Time == Mon2 && x.SquadLesson.CourseId == c.Math.AutoId);
            }
        }

        [Fact]
        public void GradeLessonRulesAreSavedAndTheEngineKeepsToThem()
        {
            using (var c = Open())
            {
                c.SetLesson(c.Math, 4, 0);
                c.SetLesson(c.Chinese, 4, 0);
                PaintRow(new GradeLessonRuleFm(), "RuleGrid", "初一 语文", "OkBtn", R(Mon1, AbsRule.Forbid));
                // Single throws unless exactly one grade lesson has the Chinese course.
                var chinese = c.Design.LessonMng.ListGradeLesson().Single(x => x.CourseId == c.Chinese.AutoId);
                Assert.Equal(Text(new[] { R(Mon1, AbsRule.Forbid) }), Text(c.Design.RuleValueMng.GetEntityRule(chinese)));

                var acts = Schedule(c);
                // Chinese is barred from Mon1; Math may still take that time.
                Assert.DoesNotContain(acts, x => x.Time == Mon1 && x.SquadLesson.CourseId == c.Chinese.AutoId);
            }
        }

        [Fact]
        public void SpecialLessonRulesAreSaved()
        {
            using (var c = Open())
            {
                // The special lesson joins both classes; its Key is the stored lesson, whose rule
                // is read below.
                var lesson = c.Design.LessonMng.AddSpecialLsn(new EnVCSquadLesson { SolutionId = c.Design.NowSolution.AutoId, Squad1Id = c.Squad1.AutoId, Squad2Id = c.Squad2.AutoId, CourseId = c.Math.AutoId, LessonActCount = 2 }).Key;
                // No row is selected first, so the paint lands on the row the form starts with,
                // which the assertion shows is this lesson.
                Run(() => new SpecialLsnRuleFm().ShowDialog(), f => Paint(f, R(Mon3, AbsRule.Avoid)), f => Click(f, "OkBtn"));
                Assert.Equal(Text(new[] { R(Mon3, AbsRule.Avoid) }), Text(c.Design.RuleValueMng.GetEntityRule(lesson)));
            }
        }

        [Fact]
        public void AGroupWithMembersAndRulesIsSavedReopenedAndRemoved()
        {
            using (var c = Open())
            {
                c.SetLesson(c.Math, 3, 0);
                var form = new GroupMngFmV3();
                // The group form is shown without blocking; DoEvents lets it load before its
                // toolbar is used.
                form.Show();
                Application.DoEvents();
                Run(() => Toolbar(form, "MainTs", "AddTs"), f =>
                {
                    Find<TextBox>(f, "NameTb").Text = "主科";
                    // The assertion below shows that kind index 1 gives groups of EnVCCourse.
                    Find<ComboBox>(f, "KindCb").SelectedIndex = 1;
                }, f => Click(f, "OkBtn"));
                // A second group with the same name brings up one message on OK; Run waits until
                // it is answered before clicking Cancel.
                var texts = Run(() => Toolbar(form, "MainTs", "AddTs"), f => Find<TextBox>(f, "NameTb").Text = "主科", f => Click(f, "OkBtn"), f => Click(f, "CancelBtn"));
                Assert.Equal(new[] { "名称重复，请重新输入" }, texts);
                // Editing only the sequence raises no message.
                Assert.Empty(Run(() => Toolbar(form, "MainTs", "EditTs"), f => Find<TextBox>(f, "SequenceTb").Text = "1", f => Click(f, "OkBtn")));
                Run(() => Toolbar(form, "toolStrip2", "ChoseMemberTs"), f =>
                {
                    // Every listed course is checked, which the member assertion shows are Math
                    // and Chinese.
                    foreach (DataGridViewRow row in Find<DataGridView>(f, "MainGrid").Rows) row.Cells["Checked"].Value = true;
                }, f => Click(f, "OkBtn"));
                // The group form is not modal, so it is painted directly rather than through Run.
                Paint(form, R(Mon1, AbsRule.Forbid));
                Assert.Equal(new[] { "规则保存成功" }, Run(() => Find<Button>(form, "SaveBtn").PerformClick()));
                form.Close();
                form.Dispose();

                var group = c.Design.RuleGroupMng.RuleGroupProvider.ListRuleGroup().Single();
                Assert.Equal("主科/1/EnVCCourse", group.Name + "/" + group.Sequence + "/" + group.EntityTypeName);
                Assert.Equal(new[] { "EnVCCourse:" + c.Math.AutoId, "EnVCCourse:" + c.Chinese.AutoId },
                    c.Design.RuleGroupMng.GetMembers(group).Select(x => x.MemberTypeName + ":" + x.MemberId).OrderBy(x => x));
                Assert.Equal(Text(new[] { R(Mon1, AbsRule.Forbid) }), Text(c.Design.RuleValueMng.GetEntityRule(group)));
                // The group's Forbid keeps every act of both classes off Mon1.
                Assert.DoesNotContain(Schedule(c), x => x.Time == Mon1);

                form = new GroupMngFmV3();
                form.Show();
                Application.DoEvents();
                // A new form reloads the stored members and rules.
                Assert.Equal(new[] { "数学", "语文" }, Find<DataGridView>(form, "MemberGrid").Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells["Name"].Value).OrderBy(x => x));
                Assert.Equal(Text(new[] { R(Mon1, AbsRule.Forbid) }), Text(Find<RuleValueEditPanel>(form, "ruleEdit1").Values));
                Toolbar(form, "MainTs", "RemoveTs");
                // Save is clicked after Remove to write the removal; the three checks below show
                // the group, its members and its rules all gone.
                Run(() => Find<Button>(form, "SaveBtn").PerformClick());
                form.Close();
                form.Dispose();
                Assert.Empty(c.Design.RuleGroupMng.RuleGroupProvider.ListRuleGroup());
                Assert.Empty(c.Design.RuleGroupMng.RuleGroupProvider.ListRuleGroupMember());
                Assert.Empty(c.Design.RuleValueMng.GetEntityRule(group));
            }
        }

        [Fact]
        public void ASpecialLessonGroupKeepsItsLessonsAsMembers()
        {
            using (var c = Open())
            {
                var lesson = c.Design.LessonMng.AddSpecialLsn(new EnVCSquadLesson { SolutionId = c.Design.NowSolution.AutoId, Squad1Id = c.Squad1.AutoId, Squad2Id = c.Squad2.AutoId, CourseId = c.Math.AutoId, LessonActCount = 2 }).Key;
                var form = new GroupMngFmV3 { IsSpecialLsn = true };
                form.Show();
                Application.DoEvents();
                Run(() => Toolbar(form, "MainTs", "AddTs"), f => Find<TextBox>(f, "NameTb").Text = "合班课", f => Click(f, "OkBtn"));
                // Only the first row is checked, which the member check shows is the special
                // lesson.
                Run(() => Toolbar(form, "toolStrip2", "ChoseMemberTs"), f => Find<DataGridView>(f, "MainGrid").Rows[0].Cells["Checked"].Value = true, f => Click(f, "OkBtn"));
                Run(() => Find<Button>(form, "SaveBtn").PerformClick());

                var group = c.Design.RuleGroupMng.RuleGroupProvider.ListRuleGroup().Single();
                Assert.Equal(typeof(EnVCSquadLesson).Name, group.EntityTypeName);
                Assert.Equal("EnVCSquadLesson:" + lesson.AutoId, c.Design.RuleGroupMng.GetMembers(group).Select(x => x.MemberTypeName + ":" + x.MemberId).Single());

                // The reloaded group's lessons come preselected.
                object preselected = null;
                // Reads the check value of the first row while the member dialog is still open,
                // then cancels so nothing changes.
                Run(() => Toolbar(form, "toolStrip2", "ChoseMemberTs"), f => preselected = Find<DataGridView>(f, "MainGrid").Rows[0].Cells["Checked"].Value, f => Click(f, "CancelBtn"));
                Assert.Equal(true, preselected);
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void DoubleLessonStartTimesAreSavedAndDoublesStartOnlyThere()
        {
            using (var c = Open())
            {
                c.SetLesson(c.Math, 4, 2);
                bool lastPeriodEnabled = true;
                Run(() => new DblLessonStartTimeFm().ShowDialog(), f =>
                {
                    var cells = Find<Panel>(f, "TimePanel").Controls.OfType<AbsTimeEditCell>().ToList();
                    // The fourth forenoon period is disabled as a start time, which the assertion
                    // below records.
                    lastPeriodEnabled = cells.Single(x => x.Time == T(0, VcTimeDaysSection.Forenoon, 4)).Enabled;
                    var click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Clicking a cell toggles it, so Mon2 clicked twice ends unset, leaving only
                    // Tue3 and Wed2.
                    foreach (var time in new[] { Mon2, Tue3, Mon2, Wed2 }) click.Invoke(cells.Single(x => x.Time == time), new object[] { EventArgs.Empty });
                }, f => Click(f, "OkBtn"));
                Assert.False(lastPeriodEnabled);
                Assert.Equal(new[] { Tue3, Wed2 }, c.Design.RuleValueMng.ListDoubleLessonStartTime().OrderBy(x => x.Int32Value));

                var doubles = Schedule(c).Where(x => x.IsDblLessonAct).ToList();
                // The engine placed four double acts, and every one of them starts at a saved
                // start time.
                Assert.Equal(4, doubles.Count);
                Assert.All(doubles, x => Assert.True(x.Time == Tue3 || x.Time == Wed2));
            }
        }
    }
}
