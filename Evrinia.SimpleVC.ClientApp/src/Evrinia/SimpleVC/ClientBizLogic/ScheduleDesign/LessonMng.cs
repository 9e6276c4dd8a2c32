/*
 * Covers the open solution's lessons, time rules and rule groups, with one class each. Each class
 * keeps the ScheduleDesignImpl it was built with. It reads design.Cache and sends writes through
 * the matching sub-adapter inside design.Write, so the cache is reloaded after every write,
 * including a failed one. Head-teacher lookups and per-class or per-teacher lesson counts are
 * worked out here from cached lists instead of asked from the server.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.ClientBizLogic.Cached;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic.ScheduleDesign
{
    /// <summary>
    /// The open solution's lessons; writes go to the server, then the cache is reloaded.
    /// </summary>
    public class LessonMng : ILessonMng_Client
    {
        private readonly ScheduleDesignImpl design;

        public LessonMng(ScheduleDesignImpl design)
        {
            this.design = design;
        }

        /// <summary>
        /// The cache is read from design on each use; after the first open it is one object
        /// refilled by Reload.
        /// </summary>
        private SlnDataCache Cache { get { return design.Cache; } }

        private LessonMngAdapter Adapter { get { return design.Adapter.LessonMng; } }

        /// <summary>
        /// Reads NowSolution, which CloseSolution sets to null, so methods that send SolutionId
        /// need an open solution.
        /// </summary>
        private long SolutionId { get { return design.NowSolution.AutoId; } }

        public IDataProviderLesson LessonProvider { get { return Cache; } }

        /// <summary>
        /// A lesson with GradeLessonId 0 belongs to no grade lesson. Those are the special lessons
        /// (listed by ListSpecialLsnLsn), and the rest come from grade lessons.
        /// </summary>
        public IEnumerable<EnVCSquadLesson> ListCommonLsn()
        {
            return SGLinq.Where(Cache.ListSquadLesson(), x => x.GradeLessonId != 0).ToList();
        }

        public IEnumerable<EnVCSquadLesson> ListSpecialLsnLsn()
        {
            return SGLinq.Where(Cache.ListSquadLesson(), x => x.GradeLessonId == 0).ToList();
        }

        public KeyText<EnVCSquadLesson> AddSpecialLsn(EnVCSquadLesson value) { return design.Write(() => Adapter.AddSpecialLsn(value)); }

        public KeyText<bool> ModifySpecialLsn(EnVCSquadLesson value) { return design.Write(() => Adapter.ModifySpecialLsn(value)); }

        public KeyText<bool> DeleteSpecialLsn(EnVCSquadLesson value) { return design.Write(() => Adapter.DeleteSpecialLsn(value)); }

        /// <summary>
        /// Sends the whole list with the solution id and both flags in one server call, and returns
        /// the server's result.
        /// </summary>
        public KeyText<IList<EnVCSquadLesson>> SetSpecialLsn(IList<EnVCSquadLesson> values, bool isImport, bool isOverrideLike)
        {
            return design.Write(() => Adapter.SetSpecialLsn(SolutionId, values, isImport, isOverrideLike));
        }

        /// <summary>
        /// A new list is returned, so a caller can add or remove items without touching
        /// Cache.Data.GradeLessons.
        /// </summary>
        public IList<EnVCGradeLesson> ListGradeLesson() { return new List<EnVCGradeLesson>(Cache.Data.GradeLessons); }

        /// <summary>
        /// grade must be non-null; only its AutoId is compared with each grade lesson's GradeId.
        /// </summary>
        public IEnumerable<EnVCGradeLesson> GetGradeLesson(EnVCGrade grade)
        {
            return SGLinq.Where(Cache.Data.GradeLessons, x => x.GradeId == grade.AutoId).ToList();
        }

        public KeyText<IList<EnVCGradeLesson>> SetGradeLesson(IList<EnVCGradeLesson> values, bool isImport)
        {
            return design.Write(() => Adapter.SetGradeLesson(SolutionId, values, isImport));
        }

        public IList<EnVCGradeFixedLsnAct> GetGradeFixedLesson(EnVCGrade grade)
        {
            // Works in two passes. It first collects the grade's grade-lesson ids, then keeps the
            // fixed acts whose GradeLessonId is among them. Example: grade lessons 11 and 12 with
            // acts on 11 and 13 return only the act on 11.
            HashSet20<long> lessons = new HashSet20<long>();
            foreach (EnVCGradeLesson item in GetGradeLesson(grade)) lessons.Add(item.AutoId);
            List<EnVCGradeFixedLsnAct> list = new List<EnVCGradeFixedLsnAct>();
            foreach (EnVCGradeFixedLsnAct act in Cache.Data.GradeFixedLsnActs)
            {
                // Clones the acts so a form can edit them without changing the cache until
                // SetGradeFixedLesson saves them.
                if (lessons.Contains(act.GradeLessonId)) list.Add(act.Clone());
            }
            return list;
        }

        public KeyText<bool> SetGradeFixedLesson(EnVCGrade grade, IList<EnVCGradeFixedLsnAct> values)
        {
            return design.Write(() => Adapter.SetGradeFixedLesson(grade, values));
        }

        public KeyText<bool> AppointLessonTeacher(IList<EnVCSquadLesson> values)
        {
            return design.Write(() => Adapter.AppointLessonTeacher(SolutionId, values));
        }

        public KeyText<bool> AppointLessonClassroom(IList<EnVCSquadLesson> values)
        {
            return design.Write(() => Adapter.AppointLessonClassroom(SolutionId, values));
        }

        public KeyText<bool> ModifyLessonActStateAndTime(IList<EnVCLessonAct> values)
        {
            return design.Write(() => Adapter.ModifyLessonActStateAndTime(SolutionId, values));
        }

        /// <summary>
        /// Every class with its head teacher (null for none).
        /// </summary>
        public IList<VcSquadHeadTch> ListHeadTch()
        {
            // One entry per cached class, in cache order; GetHeadTch fills in the teacher.
            List<VcSquadHeadTch> list = new List<VcSquadHeadTch>();
            foreach (EnVCSquad squad in Cache.ListSquad())
                list.Add(new VcSquadHeadTch { Squad = squad, Teacher = GetHeadTch(squad) });
            return list;
        }

        public KeyText<bool> SetHeadTch(IList<VcSquadHeadTch> values)
        {
            // A null Teacher is sent as RelationId 0. The whole list goes to the server in one
            // call.
            List<VcEntityRelation> relations = new List<VcEntityRelation>();
            foreach (VcSquadHeadTch item in values)
                relations.Add(new VcEntityRelation { EntityId = item.Squad.AutoId, RelationId = item.Teacher == null ? 0 : item.Teacher.AutoId });
            return design.Write(() => Adapter.SetSquadHeadTch(SolutionId, relations));
        }

        public EnVCTeacher GetHeadTch(EnVCSquad squad)
        {
            // The first relation for the class wins, and the teacher comes from
            // Cache.TryGetTeacher with its RelationId. A class with no relation gets null.
            foreach (VcEntityRelation item in Cache.Data.HeadTeachers)
            {
                if (item.EntityId == squad.AutoId) return Cache.TryGetTeacher(item.RelationId);
            }
            return null;
        }

        public IList<EnVCSquad> GetHeadTchTo(EnVCTeacher teacher)
        {
            List<EnVCSquad> list = new List<EnVCSquad>();
            // A teacher can head several classes. Relations whose class is no longer in the cache
            // are left out.
            foreach (VcEntityRelation item in Cache.Data.HeadTeachers)
            {
                EnVCSquad squad = Cache.TryGetSquad(item.EntityId);
                if (item.RelationId == teacher.AutoId && squad != null) list.Add(squad);
            }
            return list;
        }

        /// <summary>
        /// A joint lesson counts for each of its classes and teachers.
        /// </summary>
        public IList<VcSqdLsnCountItem> ListSqdLsnCount()
        {
            List<VcSqdLsnCountItem> list = new List<VcSqdLsnCountItem>();
            foreach (EnVCSquad squad in Cache.ListSquad())
            {
                // A class whose grade is not in the cache still gets a row, with GradeName null.
                EnVCGrade grade = Cache.TryGetGrade(squad.GradeId);
                // EachSquadId yields every class of a lesson, so a lesson shared by several
                // classes adds to each of their counts.
                int[] count = LessonCount(x => x.EachSquadId(), squad.AutoId);
                list.Add(new VcSqdLsnCountItem
                {
                    GradeName = grade == null ? null : grade.Name,
                    SquadName = squad.Name,
                    SquadShortName = squad.ShortName,
                    SquadSequence = squad.Sequence,
                    NormalLessonCount = count[0],
                    SelfStudyLessonCount = count[1]
                });
            }
            return list;
        }

        public IList<VcTchLsnCountItem> ListTchLsnCount()
        {
            List<VcTchLsnCountItem> list = new List<VcTchLsnCountItem>();
            foreach (EnVCTeacher teacher in Cache.ListTeacher())
            {
                int[] count = LessonCount(x => x.EachTeacherId(), teacher.AutoId);
                list.Add(new VcTchLsnCountItem
                {
                    TeacherMainCourse = teacher.MainCourse,
                    TeacherName = teacher.Name,
                    TeacherSequence = teacher.Sequence,
                    NormalLessonCount = count[0],
                    SelfStudyLessonCount = count[1]
                });
            }
            return list;
        }

        /// <summary>
        /// The weekly lessons, normal and self-study, of the lessons whose ids (of the kind) hold id.
        /// </summary>
        private int[] LessonCount(Func<EnVCSquadLesson, IEnumerable<long>> ids, long id)
        {
            // Index 0 holds normal lessons and index 1 holds every other kind, each summing
            // LessonActCount.
            int[] count = new int[2];
            foreach (EnVCSquadLesson lesson in Cache.ListSquadLesson())
            {
                // Example: a Normal lesson with LessonActCount 5 taught to classes 3 and 4 adds 5
                // to count[0] for class 3 and for class 4, and nothing for any other class.
                if (SGLinq.Any(ids(lesson), x => x == id)) count[lesson.LessonKind == LessonKind.Normal ? 0 : 1] += lesson.LessonActCount;
            }
            return count;
        }
    }

    /// <summary>
    /// The open solution's time rules.
    /// </summary>
    public class RuleValueMng : IRuleValueMng_Client
    {
        private readonly ScheduleDesignImpl design;

        public RuleValueMng(ScheduleDesignImpl design)
        {
            this.design = design;
        }

        private RuleValueMngAdapter Adapter { get { return design.Adapter.RuleValueMng; } }

        public IDataProviderRuleValue RuleValueProvider { get { return design.Cache; } }

        /// <summary>
        /// Read straight from the cache, which Write reloads after every rule change.
        /// </summary>
        public IList<VcTimeValue<AbsRule>> GetEntityRule(ISlnEntity entity)
        {
            return design.Cache.GetEntityRules(entity);
        }

        public KeyText<bool> SetEntityRule(ISlnEntity entity, IList<VcTimeValue<AbsRule>> values)
        {
            // A null list is sent as an empty list, so the adapter always gets a list.
            return design.Write(() => Adapter.SetEntityRule(entity, values ?? new List<VcTimeValue<AbsRule>>()));
        }

        /// <summary>
        /// Every kind other than Normal maps to the self-study rule kind.
        /// </summary>
        private static RuleValueItemKind KindOf(LessonKind lessonKind)
        {
            return lessonKind == LessonKind.Normal ? RuleValueItemKind.NormalLsnRule : RuleValueItemKind.SelfStudyLsnRule;
        }

        public IList<VcTimeValue<AbsRule>> GetLessonKindRule(LessonKind lessonKind)
        {
            return design.Cache.ListRules(KindOf(lessonKind), null, 0);
        }

        public KeyText<bool> SetLessonKindRule(LessonKind lessonKind, IList<VcTimeValue<AbsRule>> values)
        {
            // The adapter call returns nothing, so success is built here. An exception becomes a
            // false result carrying its message instead of propagating, and Write's reload still
            // runs.
            return design.Write(() =>
            {
                try
                {
                    Adapter.SetLessonKindRule(design.NowSolution, lessonKind, values);
                    return new KeyText<bool>(true);
                }
                catch (Exception ex)
                {
                    return new KeyText<bool>(false, ex.Message);
                }
            });
        }

        public IList<VcTime> ListDoubleLessonStartTime()
        {
            List<VcTime> list = new List<VcTime>();
            // Only the times are kept; the rule values attached to them are dropped.
            foreach (VcTimeValue<AbsRule> item in design.Cache.ListRules(RuleValueItemKind.DblLessonActStartTime, null, 0)) list.Add(item.Time);
            return list;
        }

        public KeyText<bool> SetDoubleLessonStartTime(IList<VcTime> values)
        {
            return design.Write(() => Adapter.SetDoubleLessonStartTime(design.NowSolution, values));
        }
    }

    /// <summary>
    /// The open solution's rule groups.
    /// </summary>
    public class RuleGroupMng : IRuleGroupMng_Client
    {
        private readonly ScheduleDesignImpl design;

        public RuleGroupMng(ScheduleDesignImpl design)
        {
            this.design = design;
        }

        private RuleGroupMngAdapter Adapter { get { return design.Adapter.RuleGroupMng; } }

        public IDataProviderRuleGroup RuleGroupProvider { get { return design.Cache; } }

        public IEnumerable<EnVCRuleGroupMember> GetMembers(EnVCRuleGroup group)
        {
            // The group's members are picked from the cached member list by RuleGroupId.
            return SGLinq.Where(design.Cache.ListRuleGroupMember(), x => x.RuleGroupId == group.AutoId).ToList();
        }

        public KeyText<EnVCRuleGroup> AddGroup(EnVCRuleGroup value) { return design.Write(() => Adapter.AddGroup(value)); }

        public KeyText<bool> ModifyGroup(EnVCRuleGroup value) { return design.Write(() => Adapter.ModifyGroup(value)); }

        public KeyText<bool> RemoveGroup(EnVCRuleGroup value) { return design.Write(() => Adapter.RemoveGroup(value)); }

        public KeyText<bool> SetMembers(EnVCRuleGroup group, IList<EnVCRuleGroupMember> values)
        {
            // Sends the group and its full member list in one server call, and returns the
            // server's result.
            return design.Write(() => Adapter.SetMembers(group, values));
        }
    }
}
