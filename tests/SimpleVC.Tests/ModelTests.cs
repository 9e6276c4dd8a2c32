/*
 * Checks the model's pure logic with no server: combining time rules, the leave-reason
 * descriptions, the order of lesson acts, the building of a schedule matrix, entity checks, VcTime
 * stepping and keys, and a solution's week layout.
 */
using System.Collections.Generic;
using System.Linq;
using Evrinia.SimpleVC.Model;
using Xunit;

namespace SimpleVC.Tests
{
    public class ModelTests
    {
        [Fact]
        public void RuleAddLetsTheStrongestProhibitionWinElseTheStrongestPreference()
        {
            // A prohibition beats a preference even when the preference is the strongest one, so
            // Avoid wins over Best.
            Assert.Equal(AbsRule.Avoid, VcCommonLogic.RuleAdd(AbsRule.Avoid, AbsRule.Best));
            Assert.Equal(AbsRule.Best, VcCommonLogic.RuleAdd(AbsRule.Fit, AbsRule.Best));
            // Among several prohibitions the strongest one wins, here Forbid over Unfit, whatever
            // preferences are present.
            Assert.Equal(AbsRule.Forbid, VcCommonLogic.RuleAdd(AbsRule.Prefer, AbsRule.Unfit, AbsRule.Forbid, AbsRule.Best));
            Assert.Equal(AbsRule.Prefer, VcCommonLogic.RuleAdd(AbsRule.Common, AbsRule.Prefer, AbsRule.Fit));
            // With no rules at all, the result is the neutral Common.
            Assert.Equal(AbsRule.Common, VcCommonLogic.RuleAdd(new AbsRule[0]));
        }

        [Fact]
        public void EachLeaveReasonHasItsOwnValueAndDescription()
        {
            var reasons = System.Enum.GetValues(typeof(SRCAReason)).Cast<SRCAReason>();
            // GetValues lists the values in order of their underlying value, so the descriptions
            // must follow that order.
            Assert.Equal(new[] { "无效", "公务", "休假", "病假", "事假", "其他" }, reasons.Select(x => TorsaRen.Extend.ExEnum.GetDescription(x)));
            // TryGetValue maps a description back to its value, with Invalid as the fallback.
            Assert.Equal(SRCAReason.SickLeave, TorsaRen.Extend.ExEnum.TryGetValue("病假", SRCAReason.Invalid));
        }

        [Fact]
        public void EachActByLevelGivesFixedThenLockedThenTheRest()
        {
            var plain = new EnVCLessonAct { AutoId = 1 };
            var locked = new EnVCLessonAct { AutoId = 2, IsLocked = true };
            var both = new EnVCLessonAct { AutoId = 3, IsLocked = true, IsFixed = true };
            var fix = new EnVCLessonAct { AutoId = 4, IsFixed = true };
            var order = VcCommonLogic.EachActByLevel(new[] { plain, locked, both, fix }).Select(x => x.AutoId);
            // Acts marked fixed come first, with 3 (fixed and locked) ahead of 4, then locked-only
            // 2, then plain 1.
            Assert.Equal(new long[] { 3, 4, 2, 1 }, order);
        }

        [Fact]
        public void ActListToScheduleFillsBothPeriodsOfADoubleActAndSkipsUnplacedOnes()
        {
            var t = new VcTime(1, VcTimeDaysSection.Forenoon, 2);
            var dbl = new EnVCLessonActEgn { AutoId = 1, IsInSchedule = true, IsDblLessonAct = true, TimeValue = t.Int32Value };
            var single = new EnVCLessonActEgn { AutoId = 2, IsInSchedule = true, TimeValue = t.GetNext().Int32Value };
            var pending = new EnVCLessonActEgn { AutoId = 3, TimeValue = t.Int32Value };
            var matrix = VcCommonLogic.ActListToSchedule(new List<EnVCLessonActEgn> { dbl, single, pending });
            // The double act placed at t fills both t and the period after it, so that next slot
            // holds dbl and single.
            Assert.Equal(new[] { dbl }, matrix[t]);
            Assert.Equal(new[] { dbl, single }, matrix[t.GetNext()]);
            // An empty slot reads as null, not as an empty list, and pending is left out because
            // IsInSchedule is false.
            Assert.Null(matrix[t.GetPrevious()]);
            Assert.Equal(new[] { t, t.GetNext() }, matrix.EachEnabled().Select(x => x.Time));
        }

        [Fact]
        public void CheckEntityRefusesAMissingSolutionAndABlankName()
        {
            Assert.False(VcCommonLogic.CheckEntity(new EnVCGrade { Name = "初一" }).Key);
            // A name made only of spaces counts as blank.
            var blank = VcCommonLogic.CheckEntity(new EnVCGrade { SolutionId = 1, Name = "  " });
            Assert.False(blank.Key);
            Assert.Equal("名称不可为空", blank.Text);
            Assert.True(VcCommonLogic.CheckEntity(new EnVCGrade { SolutionId = 1, Name = "初一" }).Key);
        }

        [Fact]
        public void VcTimeOrdersStepsOverTheDaysEndAndWorksAsAKey()
        {
            var last = new VcTime(2, VcTimeDaysSection.Evening, VcTime.MaxSectionsOrder);
            // Stepping past a day's last evening period lands on the first morning period of the
            // next day.
            Assert.Equal(new VcTime(3, VcTimeDaysSection.Morn, 1), last.GetNext());
            Assert.Equal(last, last.GetNext().GetPrevious());
            Assert.True(last.Int32Value < new VcTime(3, VcTimeDaysSection.Morn, 1).Int32Value);
            // The section ranks above the period order in Int32Value, so the first afternoon
            // period comes after the fourth forenoon one.
            Assert.True(new VcTime(0, VcTimeDaysSection.Afternoon, 1).Int32Value > new VcTime(0, VcTimeDaysSection.Forenoon, 4).Int32Value);
            var dict = new Dictionary<VcTime, string> { { new VcTime(1, VcTimeDaysSection.Forenoon, 3), "x" } };
            // A VcTime rebuilt from its Int32Value must hash and compare equal, or the dictionary
            // lookup would throw.
            Assert.Equal("x", dict[new VcTime(new VcTime(1, VcTimeDaysSection.Forenoon, 3).Int32Value)]);
        }

        [Fact]
        public void VcSolutionWeekFollowsItsDaysSectionsAndRecycleMode()
        {
            var sln = new VcSolution(new EnVCSolution { ActiveDays = 0x1F, MornSectionCount = 1, ForenoonSectionCount = 4, AfternoonSectionCount = 3, RecycleMode = VcTimeRecycleMode.SDWeeks });
            // Each day has 1 + 4 + 3 = 8 periods, and 80 times means 10 days under SDWeeks.
            Assert.Equal(10 * 8, sln.EachTime().Count());
            Assert.True(sln.TimeIsEnabled(new VcTime(8, VcTimeDaysSection.Afternoon, 2), true));
            Assert.False(sln.TimeIsEnabled(new VcTime(8, VcTimeDaysSection.Afternoon, 3), true));
            Assert.False(sln.TimeIsEnabled(new VcTime(5, VcTimeDaysSection.Forenoon, 1), false));
            Assert.Equal("双周星期二", VcTime.DayToText(8, VcTimeRecycleMode.SDWeeks));
        }
    }
}
