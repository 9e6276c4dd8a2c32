// Stand-in for the product's server (SimpleVC4WS2): the data it keeps, as written to its data file,
// and the changes that reach across the rows of a solution.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;

namespace SimpleVC4WS2
{
    /// <summary>
    /// All data of the server; ids of every kind come from one counter, so an id names one row.
    /// </summary>
    public class ServerData
    {
        public long LastId { get; set; }
        public List<Account> Accounts { get; set; } = new List<Account>();
        public List<DataContainerSln> Solutions { get; set; } = new List<DataContainerSln>();
        public List<ConfigItem> ConfigItems { get; set; } = new List<ConfigItem>();
        public List<EnWhereRemItem> WhereRemItems { get; set; } = new List<EnWhereRemItem>();
        public List<EnEMTSMessage> Messages { get; set; } = new List<EnEMTSMessage>();
        public List<BizLogItem> BizLogs { get; set; } = new List<BizLogItem>();
    }

    public class Account
    {
        public EnEMUser User { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// An event of a user's work on a solution.
    /// </summary>
    public class BizLogItem
    {
        public long UserId { get; set; }
        public int UserEventId { get; set; }
        public long SolutionId { get; set; }
        public bool IsSuccessfulEvent { get; set; }
        public string EventContent { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>
    /// Removing a row with what refers to it, keeping the lessons' acts in step with the lessons, and
    /// copying a solution under new ids.
    /// </summary>
    internal static class SlnData
    {
        /// <summary>
        /// Removes a base data row (grade, class, course, teacher or classroom) and what refers to it:
        /// a grade's classes and grade lessons, a class's or course's lessons, the slots of a teacher
        /// or classroom, head teachers, group members and rules.
        /// </summary>
        public static void RemoveEntity(DataContainerSln d, ISlnEntity row)
        {
            long id = row.AutoId;
            if (row is EnVCGrade)
            {
                foreach (EnVCSquad squad in d.Squads.FindAll(x => x.GradeId == id)) RemoveEntity(d, squad);
                foreach (EnVCGradeLesson gl in d.GradeLessons.FindAll(x => x.GradeId == id)) RemoveGradeLesson(d, gl);
                d.Grades.Remove((EnVCGrade)row);
            }
            else if (row is EnVCSquad)
            {
                RemoveLessons(d, x => x.GradeLessonId > 0 && x.Squad1Id == id);
                d.Squads.Remove((EnVCSquad)row);
            }
            else if (row is EnVCCourse)
            {
                foreach (EnVCGradeLesson gl in d.GradeLessons.FindAll(x => x.CourseId == id)) RemoveGradeLesson(d, gl);
                RemoveLessons(d, x => x.CourseId == id);
                d.Courses.Remove((EnVCCourse)row);
            }
            else if (row is EnVCTeacher) d.Teachers.Remove((EnVCTeacher)row);
            else if (row is EnVCClassroom) d.Classrooms.Remove((EnVCClassroom)row);
            foreach (EnVCSquadLesson lesson in d.SquadLessons) DropFromSlots(lesson, x => x == id);
            RemoveLessons(d, x => x.SquadCount == 0);
            RemoveRefs(d, id);
        }

        public static void RemoveGradeLesson(DataContainerSln d, EnVCGradeLesson gl)
        {
            RemoveLessons(d, x => x.GradeLessonId == gl.AutoId);
            d.GradeFixedLsnActs.RemoveAll(x => x.GradeLessonId == gl.AutoId);
            d.GradeLessons.Remove(gl);
            RemoveRefs(d, gl.AutoId);
        }

        /// <summary>
        /// Removes the class lessons that match, with their acts and rules.
        /// </summary>
        public static void RemoveLessons(DataContainerSln d, Predicate<EnVCSquadLesson> match)
        {
            foreach (EnVCSquadLesson lesson in d.SquadLessons.FindAll(match))
            {
                d.LessonActs.RemoveAll(x => x.SquadLessonId == lesson.AutoId);
                d.SquadLessons.Remove(lesson);
                RemoveRefs(d, lesson.AutoId);
            }
        }

        /// <summary>
        /// Removes the head teacher relations, group members and entity rules of the id.
        /// </summary>
        public static void RemoveRefs(DataContainerSln d, long id)
        {
            d.HeadTeachers.RemoveAll(x => x.EntityId == id || x.RelationId == id);
            d.RuleGroupMembers.RemoveAll(x => x.MemberId == id);
            d.RuleValues.RemoveAll(x => x.Kind == RuleValueItemKind.Rule && x.EntityId == id);
        }

        /// <summary>
        /// Empties the lesson's class, teacher and classroom slots whose id matches, and moves the ids
        /// left of each kind to its first slots.
        /// </summary>
        public static void DropFromSlots(EnVCSquadLesson lesson, Predicate<long> drop)
        {
            foreach (string kind in new[] { "Squad", "Teacher", "Classroom" })
            {
                List<PropertyInfo> slots = new List<PropertyInfo>();
                for (int i = 1; typeof(EnVCSquadLesson).GetProperty(kind + i + "Id") != null; i++)
                    slots.Add(typeof(EnVCSquadLesson).GetProperty(kind + i + "Id"));
                List<long> ids = new List<long>();
                foreach (PropertyInfo slot in slots)
                {
                    long value = (long)slot.GetValue(lesson, null);
                    if (value > 0 && !drop(value)) ids.Add(value);
                }
                for (int i = 0; i < slots.Count; i++) slots[i].SetValue(lesson, i < ids.Count ? ids[i] : 0L, null);
            }
        }

        /// <summary>
        /// Why the counts can't be a lesson's (periods a week, double acts among them), or null.
        /// </summary>
        public static string CheckCounts(int lessonActCount, int dblLessonActCount)
        {
            return dblLessonActCount < 0 || lessonActCount < 2 * dblLessonActCount ? "课时数错误" : null;
        }

        /// <summary>
        /// Gives the lesson DblLessonActCount double acts and LessonActCount - 2 * DblLessonActCount
        /// single ones: missing acts are added unplaced, surplus ones removed, the least placed first.
        /// </summary>
        public static void SyncActs(DataContainerSln d, EnVCSquadLesson lesson, Func<long> newId)
        {
            foreach (bool dbl in new[] { true, false })
            {
                int count = dbl ? lesson.DblLessonActCount : lesson.LessonActCount - 2 * lesson.DblLessonActCount;
                List<EnVCLessonAct> acts = d.LessonActs.FindAll(x => x.SquadLessonId == lesson.AutoId && x.IsDblLessonAct == dbl);
                acts.Sort((a, b) => Placed(a).CompareTo(Placed(b)));
                for (int i = 0; i < acts.Count - count; i++) d.LessonActs.Remove(acts[i]);
                for (int i = acts.Count; i < count; i++)
                    d.LessonActs.Add(new EnVCLessonAct { AutoId = newId(), SolutionId = lesson.SolutionId, SquadLessonId = lesson.AutoId, IsDblLessonAct = dbl });
            }
        }

        private static int Placed(EnVCLessonAct act)
        {
            return (act.IsFixed ? 4 : 0) + (act.IsLocked ? 2 : 0) + (act.IsInSchedule ? 1 : 0);
        }

        /// <summary>
        /// Gives every class of the grade its lesson of the grade lesson, with its acts, and fixes
        /// them at the grade's fixed times when there are any.
        /// </summary>
        public static void SyncGradeLesson(DataContainerSln d, EnVCGradeLesson gl, Func<long> newId)
        {
            List<EnVCGradeFixedLsnAct> fixedActs = d.GradeFixedLsnActs.FindAll(x => x.GradeLessonId == gl.AutoId);
            foreach (EnVCSquad squad in d.Squads.FindAll(x => x.GradeId == gl.GradeId))
            {
                EnVCSquadLesson lesson = d.SquadLessons.Find(x => x.GradeLessonId == gl.AutoId && x.Squad1Id == squad.AutoId);
                if (lesson == null)
                    d.SquadLessons.Add(lesson = new EnVCSquadLesson { AutoId = newId(), SolutionId = gl.SolutionId, GradeLessonId = gl.AutoId, Squad1Id = squad.AutoId });
                lesson.CourseId = gl.CourseId;
                lesson.LessonActCount = gl.LessonActCount;
                lesson.DblLessonActCount = gl.DblLessonActCount;
                SyncActs(d, lesson, newId);
                if (fixedActs.Exists(x => x.TimeValue > 0)) ApplyFixed(d, lesson.AutoId, fixedActs);
            }
        }

        /// <summary>
        /// Fixes an act of the lesson (double or single as the fixed act) at each placed fixed act's
        /// time, in schedule; the lesson's other acts lose IsFixed.
        /// </summary>
        public static void ApplyFixed(DataContainerSln d, long squadLessonId, IList<EnVCGradeFixedLsnAct> fixedActs)
        {
            List<EnVCLessonAct> free = d.LessonActs.FindAll(x => x.SquadLessonId == squadLessonId);
            foreach (EnVCGradeFixedLsnAct f in fixedActs)
            {
                if (f.TimeValue <= 0) continue;
                EnVCLessonAct act = free.Find(x => x.IsDblLessonAct == f.IsDblLessonAct && x.TimeValue == f.TimeValue) ?? free.Find(x => x.IsDblLessonAct == f.IsDblLessonAct);
                if (act == null) continue;
                act.TimeValue = f.TimeValue;
                act.IsFixed = act.IsInSchedule = true;
                free.Remove(act);
            }
            free.ForEach(x => x.IsFixed = false);
        }

        /// <summary>
        /// A deep copy of the solution's data with new ids for all its rows and the references among
        /// them changed to match; map gets old id to new id.
        /// </summary>
        public static DataContainerSln Copy(DataContainerSln d, Func<long> newId, Dictionary<long, long> map)
        {
            DataContainerSln c = (DataContainerSln)ExGZip.DeserializeObject(ExGZip.SerializeObject(d));
            c.Solution.AutoId = newId();
            foreach (PropertyInfo lp in typeof(DataContainerSln).GetProperties())
            {
                IList list = lp.GetValue(c, null) as IList;
                if (list == null) continue;
                foreach (object row in list)
                    foreach (PropertyInfo p in row.GetType().GetProperties())
                    {
                        if (p.PropertyType != typeof(long) || !p.CanWrite || !p.Name.EndsWith("Id")) continue;
                        long old = (long)p.GetValue(row, null), value = 0;
                        if (p.Name == "SolutionId") value = c.Solution.AutoId;
                        else if (old != 0 && !map.TryGetValue(old, out value)) map[old] = value = newId();
                        p.SetValue(row, value, null);
                    }
            }
            return c;
        }
    }
}
