// Stand-in for the product's server (SimpleVC4WS2): SolutionMngSvc.asmx, the session user's solutions.
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace SimpleVC4WS2
{
    public class SolutionMngSvc : SvcBase
    {
        /// <summary>
        /// Why the name can't be a solution's name of the user, or null.
        /// </summary>
        private string CheckName(long userId, string name, long autoId)
        {
            if (string.IsNullOrEmpty(name == null ? null : name.Trim())) return "排课方案名称不可为空";
            if (Data.Solutions.Exists(x => x.Solution.UserId == userId && x.Solution.Name == name && x.Solution.AutoId != autoId))
                return "排课方案名称重复: " + name;
            return null;
        }

        public KeyText<EnVCSolution> AddSolution(EnVCSolution value)
        {
            string error = CheckName(UserId, value.Name, 0);
            if (error != null) return new KeyText<EnVCSolution>(null, error);
            value.AutoId = NewId();
            value.UserId = UserId;
            Data.Solutions.Add(new DataContainerSln { Solution = value });
            return new KeyText<EnVCSolution>(value);
        }

        /// <summary>
        /// Copies the solution with all its data; the passed acts give their copies' time and state.
        /// </summary>
        public KeyText<EnVCSolution> CloneSolution(EnVCSolution value, string newName, EnVCLessonAct[] transientActs)
        {
            string error = CheckName(UserId, newName, 0);
            if (error != null) return new KeyText<EnVCSolution>(null, error);
            Dictionary<long, long> map = new Dictionary<long, long>();
            DataContainerSln c = SlnData.Copy(GetSln(value.AutoId), NewId, map);
            c.Solution.Name = newName;
            foreach (EnVCLessonAct act in transientActs)
            {
                long id;
                EnVCLessonAct copy = map.TryGetValue(act.AutoId, out id) ? c.LessonActs.Find(x => x.AutoId == id) : null;
                if (copy == null) continue;
                copy.TimeValue = act.TimeValue;
                copy.IsInSchedule = act.IsInSchedule;
                copy.IsFixed = act.IsFixed;
                copy.IsLocked = act.IsLocked;
            }
            Data.Solutions.Add(c);
            return new KeyText<EnVCSolution>(c.Solution);
        }

        public KeyText<bool> DeleteSolution(EnVCSolution value)
        {
            Data.Solutions.Remove(GetSln(value.AutoId));
            return Result(null);
        }

        /// <summary>
        /// Saves the name, remark and week (recycle mode, days, periods).
        /// </summary>
        public KeyText<bool> ModifySolution_Schedule(EnVCSolution value)
        {
            EnVCSolution s = GetSln(value.AutoId).Solution;
            string error = CheckName(UserId, value.Name, s.AutoId);
            if (error != null) return Result(error);
            s.Name = value.Name;
            s.Remark = value.Remark;
            s.RecycleMode = value.RecycleMode;
            s.ActiveDays = value.ActiveDays;
            s.MornSectionCount = value.MornSectionCount;
            s.ForenoonSectionCount = value.ForenoonSectionCount;
            s.AfternoonSectionCount = value.AfternoonSectionCount;
            s.EveningSectionCount = value.EveningSectionCount;
            return Result(null);
        }

        public KeyText<bool> ModifySolution_WebPublish(EnVCSolution value)
        {
            EnVCSolution s = GetSln(value.AutoId).Solution;
            s.IsPublished = value.IsPublished;
            s.PublishKey = value.PublishKey;
            return Result(null);
        }

        /// <summary>
        /// Gives a copy of the solution to the user of the login id deliverTo.
        /// </summary>
        public KeyText<bool> DeliverSolution(EnVCSolution solution, string deliverTo)
        {
            Account to = Data.Accounts.Find(x => x.User.LoginId == deliverTo);
            if (to == null) return Result("用户不存在: " + deliverTo);
            DataContainerSln d = GetSln(solution.AutoId);
            string error = CheckName(to.User.AutoId, d.Solution.Name, 0);
            if (error != null) return Result(error);
            DataContainerSln c = SlnData.Copy(d, NewId, new Dictionary<long, long>());
            c.Solution.UserId = to.User.AutoId;
            Data.Solutions.Add(c);
            return Result(null);
        }

        /// <summary>
        /// Removes the rows that refer to rows no longer there; the texts tell how many of each kind.
        /// </summary>
        public KeyText<List<string>> CleanUpSolution(EnVCSolution value)
        {
            DataContainerSln d = GetSln(value.AutoId);
            List<long> ids = new List<long>();
            d.Grades.ForEach(x => ids.Add(x.AutoId));
            d.Squads.ForEach(x => ids.Add(x.AutoId));
            d.Courses.ForEach(x => ids.Add(x.AutoId));
            d.Teachers.ForEach(x => ids.Add(x.AutoId));
            d.Classrooms.ForEach(x => ids.Add(x.AutoId));
            d.GradeLessons.ForEach(x => ids.Add(x.AutoId));
            d.RuleGroups.ForEach(x => ids.Add(x.AutoId));
            Predicate<long> gone = id => id != 0 && !ids.Contains(id);
            List<string> texts = new List<string>();
            Action<string, int> tell = (what, n) => { if (n > 0) texts.Add("删除无效的" + what + ": " + n); };

            int lessons = d.SquadLessons.Count;
            d.SquadLessons.ForEach(x => SlnData.DropFromSlots(x, gone));
            SlnData.RemoveLessons(d, x => gone(x.GradeLessonId) || gone(x.CourseId) || x.SquadCount == 0);
            tell("课务", lessons - d.SquadLessons.Count);
            d.SquadLessons.ForEach(x => ids.Add(x.AutoId));
            tell("课时", d.LessonActs.RemoveAll(x => gone(x.SquadLessonId)));
            tell("年级固定课时", d.GradeFixedLsnActs.RemoveAll(x => gone(x.GradeLessonId)));
            tell("班主任", d.HeadTeachers.RemoveAll(x => gone(x.EntityId) || gone(x.RelationId)));
            tell("分组成员", d.RuleGroupMembers.RemoveAll(x => gone(x.RuleGroupId) || gone(x.MemberId)));
            tell("规则", d.RuleValues.RemoveAll(x => x.Kind == RuleValueItemKind.Rule && gone(x.EntityId)));
            return new KeyText<List<string>>(texts);
        }

        public EnVCSolution GetSolution(long id)
        {
            DataContainerSln d = Data.Solutions.Find(x => x.Solution.AutoId == id && x.Solution.UserId == UserId);
            return d == null ? null : d.Solution;
        }

        /// <summary>
        /// The user's solutions that meet the conditions of the WhereList text ("" for all).
        /// </summary>
        public List<EnVCSolution> QuerySolution(string where)
        {
            List<EnVCSolution> list = new List<EnVCSolution>();
            foreach (DataContainerSln d in Data.Solutions)
                if (d.Solution.UserId == UserId && Match(d.Solution, where)) list.Add(d.Solution);
            return list;
        }
    }
}
