/*
 * Calls the server-side managers through a ServerSession client and checks what was stored through
 * s.Packet(sln), which gives a solution's rows. It covers grade lessons expanding into class
 * lessons and acts, act times saved in plain and GZip form, special lessons, entity rules and rule
 * groups, and keyed access to published data. Setup builds the small solution that most tests
 * share.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Evrinia.SimpleVC.Model;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The lesson, rule, group and publish adapters of 007 against the stand-in server.
    /// </summary>
    public class LessonRuleAdapterTests
    {
        /// <summary>
        /// Int32Value packs a time into one integer; the tests compare stored TimeValue fields
        /// against these two.
        /// </summary>
        private static readonly int Mon1 = new VcTime(0, VcTimeDaysSection.Forenoon, 1).Int32Value;
        private static readonly int Tue3 = new VcTime(1, VcTimeDaysSection.Forenoon, 3).Int32Value;

        /// <summary>
        /// A solution with grade 初一, its class 1班 and the course 数学.
        /// </summary>
        private static EnVCSolution Setup(ServerSession s, out EnVCGrade grade, out EnVCSquad squad, out EnVCCourse course)
        {
            var sln = s.NewSolution("方案一");
            var bd = s.Client.BaseData;
            grade = bd.GradeMng.Add(new EnVCGrade { SolutionId = sln.AutoId, Name = "初一" }).Key;
            squad = bd.SquadMng.Add(new EnVCSquad { SolutionId = sln.AutoId, GradeId = grade.AutoId, Name = "1班" }).Key;
            course = bd.CourseMng.Add(new EnVCCourse { SolutionId = sln.AutoId, Name = "数学" }).Key;
            return sln;
        }

        /// <summary>
        /// Gives the acts of one class lesson, either only single acts or only double acts.
        /// </summary>
        private static List<EnVCLessonAct> Acts(DataContainerSln p, EnVCSquadLesson lesson, bool dbl)
        {
            return p.LessonActs.Where(x => x.SquadLessonId == lesson.AutoId && x.IsDblLessonAct == dbl).ToList();
        }

        [Fact]
        public void GradeLessonsGiveEveryClassItsLessonAndActsWithTheGradesFixedTimes()
        {
            using (var s = new ServerSession())
            {
                var sln = Setup(s, out var grade, out var squad, out var course);
                var lm = s.Client.LessonMng;
                var gl = new EnVCGradeLesson { GradeId = grade.AutoId, CourseId = course.AutoId, LessonActCount = 5, DblLessonActCount = 1 };
                gl = lm.SetGradeLesson(sln.AutoId, new[] { gl }, false).Key.Single();
                // Two grade fixed acts: a double placed at Mon1, and one with no time (TimeValue
                // 0).
                var fixedActs = new List<EnVCGradeFixedLsnAct> { new EnVCGradeFixedLsnAct { GradeLessonId = gl.AutoId, IsDblLessonAct = true, TimeValue = Mon1 }, new EnVCGradeFixedLsnAct { GradeLessonId = gl.AutoId } };
                Assert.True(lm.SetGradeFixedLesson(grade, fixedActs).Key);
                // The second class is added after the grade lesson was set, yet the packet shows
                // it with its own lesson too.
                s.Client.BaseData.SquadMng.Add(new EnVCSquad { SolutionId = sln.AutoId, GradeId = grade.AutoId, Name = "2班" });

                var p = s.Packet(sln);
                Assert.Equal(2, p.SquadLessons.Count);
                foreach (var lesson in p.SquadLessons)
                {
                    // Five lessons with one double give 3 single acts and 1 double per class. Only
                    // the double is placed, so no single act is fixed.
                    Assert.Equal(3, Acts(p, lesson, false).Count(x => !x.IsFixed));
                    var dbl = Acts(p, lesson, true).Single();
                    Assert.True(dbl.IsFixed && dbl.IsInSchedule && dbl.TimeValue == Mon1);
                }

                gl.LessonActCount = 2;
                gl.DblLessonActCount = 0;
                lm.SetGradeLesson(sln.AutoId, new[] { gl }, false);
                p = s.Packet(sln);
                // Whatever mix of acts is kept, singles plus twice the doubles must equal the new
                // count of 2. Either 2 singles or 1 double passes.
                Assert.All(p.SquadLessons, x => Assert.Equal(2, Acts(p, x, false).Count + 2 * Acts(p, x, true).Count));
                gl.DblLessonActCount = 2;
                // Two doubles need 4 lessons, more than the 2 set, so the save is refused with an
                // error text.
                Assert.Equal("课时数错误", lm.SetGradeLesson(sln.AutoId, new[] { gl }, false).Text);
            }
        }

        [Fact]
        public void ActTimesAreSavedInBothFormsAndPlacedActsOutliveSurplusOnes()
        {
            using (var s = new ServerSession())
            {
                var sln = Setup(s, out var grade, out var squad, out var course);
                var lm = s.Client.LessonMng;
                var gl = new EnVCGradeLesson { GradeId = grade.AutoId, CourseId = course.AutoId, LessonActCount = 4 };
                lm.SetGradeLesson(sln.AutoId, new[] { gl }, false);
                var acts = s.Packet(sln).LessonActs;
                acts[1].TimeValue = Mon1;
                acts[1].IsInSchedule = true;
                // The plain call saves the act's time and its in-schedule flag.
                Assert.True(lm.ModifyLessonActStateAndTime(sln.AutoId, new[] { acts[1] }).Key);
                acts[2].TimeValue = Tue3;
                acts[2].IsLocked = true;
                // The GZip variant takes EnVCLessonActEgn wrappers, and it saves the lock flag as
                // well.
                Assert.True(lm.ModifyLessonActStateAndTime_GZip(sln.AutoId, new List<EnVCLessonAct> { new EnVCLessonActEgn(acts[2]) }).Key);

                // Cutting 4 acts to 2 removes the two unplaced ones. The placed act and the locked
                // act survive, each with its own time and flags.
                gl.LessonActCount = 2;
                lm.SetGradeLesson(sln.AutoId, new[] { gl }, false);
                var left = s.Packet(sln).LessonActs.OrderBy(x => x.TimeValue).ToList();
                Assert.Equal(new[] { Mon1, Tue3 }, left.Select(x => x.TimeValue));
                Assert.True(left[0].IsInSchedule && !left[0].IsLocked && left[1].IsLocked);
            }
        }

        [Fact]
        public void SpecialLessonsAreAddedChangedDeletedAndImportedWithOrWithoutOverride()
        {
            using (var s = new ServerSession())
            {
                var sln = Setup(s, out var grade, out var squad, out var course);
                var lm = s.Client.LessonMng;
                // A special lesson without any class is not added, and Key is null.
                Assert.Null(lm.AddSpecialLsn(new EnVCSquadLesson { SolutionId = sln.AutoId, LessonActCount = 1 }).Key);
                var lesson = lm.AddSpecialLsn(new EnVCSquadLesson { SolutionId = sln.AutoId, CourseId = course.AutoId, Squad1Id = squad.AutoId, LessonActCount = 1 }).Key;
                lesson.LessonActCount = 3;
                lesson.DblLessonActCount = 1;
                Assert.True(lm.ModifySpecialLsn(lesson).Key);
                // Three lessons with one double give 1 single act and 1 double act.
                Assert.Equal(2, s.Packet(sln).LessonActs.Count);
                Assert.True(lm.DeleteSpecialLsn(lesson).Key);
                Assert.Empty(s.Packet(sln).LessonActs);

                var row = new EnVCSquadLesson { CourseId = course.AutoId, Squad1Id = squad.AutoId, LessonKind = LessonKind.SelfStudy, LessonActCount = 2 };
                lm.SetSpecialLsn(sln.AutoId, new[] { row }, true, false);
                row.LessonActCount = 4;
                // With the last argument true, the existing row is updated in place: 4 acts, not 2
                // + 4.
                Assert.Equal(4, lm.SetSpecialLsn(sln.AutoId, new[] { row }, true, true).Key.Single().LessonActCount);
                Assert.Equal(4, s.Packet(sln).LessonActs.Count);
                lm.SetSpecialLsn(sln.AutoId, new[] { row }, true, false);
                // With the last argument false, the same row is added again as a second lesson.
                Assert.Equal(2, s.Packet(sln).SquadLessons.Count);
            }
        }

        [Fact]
        public void EntityRulesAreReplacedAndARemovedGroupTakesItsMembersAndRules()
        {
            using (var s = new ServerSession())
            {
                var sln = Setup(s, out var grade, out var squad, out var course);
                var rv = s.Client.RuleValueMng;
                Assert.True(rv.SetEntityRule(grade, new[] { Rule(Mon1, AbsRule.Forbid), Rule(Tue3, AbsRule.Prefer) }).Key);
                // The second call replaces the first set. Mon1 set to Common leaves no stored
                // value, so only Tue3 Avoid remains.
                Assert.True(rv.SetEntityRule(grade, new[] { Rule(Tue3, AbsRule.Avoid), Rule(Mon1, AbsRule.Common) }).Key);
                var rule = s.Packet(sln).RuleValues.Single();
                Assert.True(rule.EntityTypeName == "EnVCGrade" && rule.EntityId == grade.AutoId && rule.TimeValue == Tue3 && rule.Value == AbsRule.Avoid);

                var gm = s.Client.RuleGroupMng;
                var group = gm.AddGroup(new EnVCRuleGroup { SolutionId = sln.AutoId, Name = "毕业班", EntityTypeName = "EnVCSquad" }).Key;
                Assert.True(gm.SetMembers(group, new[] { new EnVCRuleGroupMember { MemberId = squad.AutoId, MemberTypeName = "EnVCSquad" } }).Key);
                // The group's own rule brings the stored rule values to 2.
                rv.SetEntityRule(group, new[] { Rule(Mon1, AbsRule.Best) });
                Assert.Equal(2, s.Packet(sln).RuleValues.Count);
                // Removing the group also removes its members and its rule; the grade's rule
                // stays.
                Assert.True(gm.RemoveGroup(group).Key);
                var p = s.Packet(sln);
                Assert.Empty(p.RuleGroups);
                Assert.Empty(p.RuleGroupMembers);
                Assert.Equal(grade.AutoId, p.RuleValues.Single().EntityId);
            }
        }

        private static VcTimeValue<AbsRule> Rule(int time, AbsRule value)
        {
            // Builds the VcTime back from its packed Int32Value.
            return new VcTimeValue<AbsRule> { Time = new VcTime(time), Value = value };
        }

        [Fact]
        public void PublishedDataNeedsAPublishedSolutionAndItsKeyOrAPreviewKey()
        {
            using (var s = new ServerSession())
            {
                var sln = s.NewSolution("方案一");
                // A separate connection through which the published data is requested.
                var anonymous = s.Connect().SlnPublish;
                // A solution that has not been published is refused, even with no key given.
                Assert.Equal(VcWebPublishResultKind.SolutionIsInternal, anonymous.GetSolutionData_Publish(sln.AutoId, null, null, false).Key);
                sln.IsPublished = true;
                sln.PublishKey = "k1";
                Assert.True(s.Client.SolutionMng.ModifySolution_WebPublish(sln).Key);
                // A published solution with the wrong key is refused.
                Assert.Equal(VcWebPublishResultKind.PublishKeyIsDisable, anonymous.GetSolutionData_Publish(sln.AutoId, "k2", null, false).Key);
                var data = anonymous.GetSolutionData_Publish(sln.AutoId, "k1", null, false);
                Assert.Equal(VcWebPublishResultKind.IsEnabled, data.Key);
                Assert.Equal("方案一", data.Value.Solution.Name);

                // The temporary URL returns the solution's data as XML without a publish key.
                string url = s.Client.SlnPublish.BuileWebPublishTempKey(sln.AutoId);
                Assert.Contains("<Name>方案一</Name>", new WebClient { Encoding = Encoding.UTF8 }.DownloadString(url));
            }
        }
    }
}
