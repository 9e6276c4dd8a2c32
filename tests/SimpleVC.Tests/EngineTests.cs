/*
 * Builds small timetabling solutions through a ClientSession, gives lessons teachers, rules and
 * fixed or locked acts, then runs the engine's scheduling and hand moves on them. The helpers
 * change the design through its managers, and the engine is then asked for each class's acts, the
 * failed acts and clash sources. Each test creates and disposes its own ClientSession.
 */
using System.Collections.Generic;
using System.Linq;
using Evrinia.SimpleVC.Model;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The engine's scheduling and hand edits, through the business logic as WinFmApp joins it.
    /// </summary>
    public class EngineTests
    {
        private static VcTime T(int day, VcTimeDaysSection section, int order) { return new VcTime(day, section, order); }

        /// <summary>
        /// Gives the class lessons of the course (of one class, or of all) the teacher.
        /// </summary>
        private static void Appoint(ClientSession c, EnVCCourse course, EnVCTeacher teacher, EnVCSquad squad = null)
        {
            // Common lessons of the course, narrowed to one class when squad is given; the teacher
            // is written on each, and AppointLessonTeacher must report success in Key.
            var lessons = c.Design.LessonMng.ListCommonLsn().Where(x => x.CourseId == course.AutoId && (squad == null || x.Squad1Id == squad.AutoId)).ToList();
            lessons.ForEach(x => x.Teacher1Id = teacher.AutoId);
            Assert.True(c.Design.LessonMng.AppointLessonTeacher(lessons).Key);
        }

        private static EnVCTeacher AddTeacher(ClientSession c, string name)
        {
            // The Key of the result is returned; the tests use it as the added teacher.
            return c.Design.BaseDataMng.TeacherMng.Add(new EnVCTeacher { SolutionId = c.Design.NowSolution.AutoId, Name = name }).Key;
        }

        private static EnVCCourse AddCourse(ClientSession c, string name)
        {
            return c.Design.BaseDataMng.CourseMng.Add(new EnVCCourse { SolutionId = c.Design.NowSolution.AutoId, Name = name }).Key;
        }

        [Fact]
        public void ASmallSolutionIsScheduledWithoutClashesOrForbiddenTimesAroundFixedAndLockedActs()
        {
            using (var c = new ClientSession())
            {
                EnVCTeacher t2 = AddTeacher(c, "李老师"), t3 = AddTeacher(c, "王老师");
                EnVCCourse english = AddCourse(c, "英语"), music = AddCourse(c, "音乐");
                // Only math gets a nonzero third argument; the later check picks a double-lesson
                // act from the two classes.
                c.SetLesson(c.Math, 5, 1);
                c.SetLesson(c.Chinese, 5, 0);
                c.SetLesson(english, 4, 0);
                c.SetLesson(music, 2, 0);
                // c.Teacher takes math and music in both classes; t2 and t3 swap Chinese and
                // English between the two classes.
                Appoint(c, c.Math, c.Teacher);
                Appoint(c, c.Chinese, t2, c.Squad1);
                Appoint(c, c.Chinese, t3, c.Squad2);
                Appoint(c, english, t3, c.Squad1);
                Appoint(c, english, t2, c.Squad2);
                Appoint(c, music, c.Teacher);
                var forbidden = T(0, VcTimeDaysSection.Forenoon, 1);
                // c.Teacher is forbidden at Monday's first period; the checks below make sure none
                // of their acts lands there, nor a double act whose second half falls on it.
                c.Design.RuleValueMng.SetEntityRule(c.Teacher, new List<VcTimeValue<AbsRule>> { new VcTimeValue<AbsRule> { Time = forbidden, Value = AbsRule.Forbid } });
                var fixedTime = T(1, VcTimeDaysSection.Forenoon, 1);
                var chinese = c.Design.LessonMng.ListGradeLesson().Single(x => x.CourseId == c.Chinese.AutoId);
                // The Chinese grade lesson is fixed at Tuesday's first period for the whole grade,
                // so both classes get a fixed act there, the two counted below.
                c.Design.LessonMng.SetGradeFixedLesson(c.Grade, new List<EnVCGradeFixedLsnAct> { new EnVCGradeFixedLsnAct { GradeLessonId = chinese.AutoId, TimeValue = fixedTime.Int32Value } });
                // Design changes are sent to the engine here, before any of the engine calls
                // below.
                c.Design.SynchronizationClientModule();
                var englishAct = c.Engine.GetEntitySchedule(c.Squad1).First(x => x.SquadLesson.CourseId == english.AutoId);
                var lockedTime = T(2, VcTimeDaysSection.Afternoon, 2);
                // The English act of class 1 is moved by hand and then locked; rescheduling must
                // leave it at lockedTime.
                Assert.True(c.Engine.MoveAct(englishAct, lockedTime).Key);
                c.Engine.LockActs(new List<EnVCLessonActEgn> { englishAct });

                Assert.True(c.Engine.Schedule(ScheduleKind.ReSchedule).Key);
                Assert.Equal(Message_UI.ScheduleSome, c.UI.Messages.Last());
                var fails = c.Engine.GetFailedActList();
                Assert.Equal(0, fails.FailedActCount);
                var acts = c.Engine.GetEntitySchedule(c.Squad1).Concat(c.Engine.GetEntitySchedule(c.Squad2)).ToList();
                Assert.All(acts, x => Assert.True(x.IsInSchedule));
                Assert.Equal(2, acts.Count(x => x.IsFixed && x.Time == fixedTime));
                Assert.Equal(lockedTime, acts.Single(x => x.IsLocked).Time);
                Assert.DoesNotContain(c.Engine.GetEntitySchedule(c.Teacher), x => x.Time == forbidden || x.IsDblLessonAct && x.Time.GetNext() == forbidden);
                var dbl = acts.First(x => x.IsDblLessonAct);
                Assert.True(new VcSolution(c.Design.NowSolution).TimeIsEnabled(dbl.Time, true));
                // After scheduling the engine reports itself as modified.
                Assert.True(c.Engine.IsModified);
            }
        }

        [Fact]
        public void WhatDoesNotFitStaysPendingAndAHandMoveOntoABusyTeacherShowsAClash()
        {
            using (var c = new ClientSession())
            {
                c.SetLesson(c.Math, 2, 0);
                Appoint(c, c.Math, c.Teacher);
                // a1 and a2 are the first math acts of the two classes, both taught by c.Teacher.
                var a1 = c.Engine.GetEntitySchedule(c.Squad1)[0];
                var a2 = c.Engine.GetEntitySchedule(c.Squad2)[0];
                var time = T(3, VcTimeDaysSection.Forenoon, 2);
                Assert.True(c.Engine.MoveAct(a1, time).Key);
                // Both moves succeed although they clash: the clash is reported, not refused, and
                // both acts are in the teacher clash list, sorted by id for comparison.
                Assert.True(c.Engine.MoveAct(a2, time).Key);
                var fails = c.Engine.GetFailedActList();
                Assert.Equal(new[] { a1.AutoId, a2.AutoId }, fails.TchClashActList.Select(x => x.AutoId).OrderBy(x => x).ToArray());
                Assert.Equal(ClashKind.TeacherClash, c.Engine.GetActClashSources(a1, time).Single().ClashKind);
                var sibling = c.Engine.GetEntitySchedule(c.Squad1)[1];
                // Another act of the same class at a time that class already uses is refused
                // outright.
                Assert.False(c.Engine.MoveAct(sibling, time).Key);

                // Forty Chinese lessons on top of the math leave acts without a place:
                // ContinueSchedule reports failure, the teacher clash list is empty, and two acts
                // in each of the two classes have no time.
                c.SetLesson(c.Chinese, 40, 0);
                Assert.False(c.Engine.Schedule(ScheduleKind.ContinueSchedule).Key);
                fails = c.Engine.GetFailedActList();
                Assert.Empty(fails.TchClashActList);
                Assert.Equal(2 * 2, fails.TimeIsVoidActList.Count);
            }
        }

        [Fact]
        public void ScheduleFailActsPlacesOneClassesPendingActsThenNotifies()
        {
            using (var c = new ClientSession())
            {
                // Math lessons are set but no teacher is appointed, and nothing is scheduled yet.
                c.SetLesson(c.Math, 3, 1);
                bool notified = false;
                // The callback has run by the time ScheduleFailActs returns.
                c.Engine.ScheduleFailActs(c.Squad1, () => notified = true);
                Assert.True(notified);
                Assert.All(c.Engine.GetEntitySchedule(c.Squad1), x => Assert.True(x.IsInSchedule));
                // Class 2 is not touched; its pending acts, two here, stay in the list of acts
                // with no time.
                Assert.All(c.Engine.GetEntitySchedule(c.Squad2), x => Assert.False(x.IsInSchedule));
                Assert.Equal(2, c.Engine.GetFailedActList().TimeIsVoidActList.Count);
            }
        }
    }
}
