/*
 * Holds one DataContainerSln and answers the base-data, lesson and rule queries of the engine and
 * forms from it. Load swaps the container and rebuilds id dictionaries for grades, classes,
 * courses, teachers, classrooms and class lessons. The TryGet methods read those dictionaries,
 * while the List and Each methods read the container's collections. Rule values are not indexed
 * and are scanned on each query.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientBizLogic.Cached
{
    /// <summary>
    /// The open solution's data as the server last sent it, served to the forms and the engine. Load
    /// replaces the content in place, so providers handed out stay valid.
    /// </summary>
    public class SlnDataCache : IDataProviderBaseData, IDataProviderLesson, IDataProviderRuleValue, IDataProviderRuleGroup
    {
        /// <summary>
        /// Lookup tables built by Index from Data on each Load; they do not follow later changes to
        /// Data's lists.
        /// </summary>
        private Dictionary<long, EnVCGrade> grades;
        private Dictionary<long, EnVCSquad> squads;
        private Dictionary<long, EnVCCourse> courses;
        private Dictionary<long, EnVCTeacher> teachers;
        private Dictionary<long, EnVCClassroom> classrooms;
        private Dictionary<long, EnVCSquadLesson> squadLessons;

        public SlnDataCache(DataContainerSln data)
        {
            Load(data);
        }

        public DataContainerSln Data { get; private set; }

        public void Load(DataContainerSln data)
        {
            Data = data;
            grades = Index(data.Grades, x => x.AutoId);
            squads = Index(data.Squads, x => x.AutoId);
            courses = Index(data.Courses, x => x.AutoId);
            teachers = Index(data.Teachers, x => x.AutoId);
            classrooms = Index(data.Classrooms, x => x.AutoId);
            squadLessons = Index(data.SquadLessons, x => x.AutoId);
        }

        private static Dictionary<long, T> Index<T>(IEnumerable<T> values, System.Func<T, long> key)
        {
            Dictionary<long, T> dict = new Dictionary<long, T>();
            // A duplicate AutoId keeps the last item.
            foreach (T item in values) dict[key(item)] = item;
            return dict;
        }

        private static T TryGet<T>(Dictionary<long, T> dict, long id) where T : class
        {
            T value;
            // An unknown id gives null, not an exception.
            return dict.TryGetValue(id, out value) ? value : null;
        }

        public EnVCGrade TryGetGrade(long id) { return TryGet(grades, id); }
        public EnVCSquad TryGetSquad(long id) { return TryGet(squads, id); }
        public EnVCCourse TryGetCourse(long id) { return TryGet(courses, id); }
        public EnVCTeacher TryGetTeacher(long id) { return TryGet(teachers, id); }
        public EnVCClassroom TryGetClassroom(long id) { return TryGet(classrooms, id); }

        public IEnumerable<EnVCGrade> EachGrade() { return Data.Grades; }
        public IEnumerable<EnVCCourse> EachCourse() { return Data.Courses; }

        /// <summary>
        /// The List methods for base data return copies, so callers may change them without
        /// touching Data.
        /// </summary>
        public IList<EnVCGrade> ListGrade() { return new List<EnVCGrade>(Data.Grades); }
        public IList<EnVCSquad> ListSquad() { return new List<EnVCSquad>(Data.Squads); }
        public IList<EnVCCourse> ListCourse() { return new List<EnVCCourse>(Data.Courses); }
        public IList<EnVCTeacher> ListTeacher() { return new List<EnVCTeacher>(Data.Teachers); }
        public IList<EnVCClassroom> ListClassroom() { return new List<EnVCClassroom>(Data.Classrooms); }

        public EnVCSquadLesson TryGetSquadLesson(long squadLessonId) { return TryGet(squadLessons, squadLessonId); }

        /// <summary>
        /// Unlike the base-data lists, this and ListLessonAct, ListRuleValue and
        /// ListRuleGroupMember hand out the container's own lists.
        /// </summary>
        public IList<EnVCSquadLesson> ListSquadLesson() { return Data.SquadLessons; }

        /// <summary>
        /// The acts as loaded; a new list after each Load.
        /// </summary>
        public IList<EnVCLessonAct> ListLessonAct() { return Data.LessonActs; }

        public IList<VcTimeValue<AbsRule>> GetEntityRules(ISlnEntity entity)
        {
            // The owner is named by the entity's runtime class name, so stored rules must carry
            // that exact name to match.
            return ListRules(RuleValueItemKind.Rule, entity.GetType().Name, entity.AutoId);
        }

        /// <summary>
        /// The stored rules of one kind, as time values; entity rules (Kind Rule) of the owner named.
        /// </summary>
        public IList<VcTimeValue<AbsRule>> ListRules(RuleValueItemKind kind, string typeName, long id)
        {
            List<VcTimeValue<AbsRule>> list = new List<VcTimeValue<AbsRule>>();
            foreach (EnVCRuleValue item in Data.RuleValues)
            {
                // For kind Rule both owner name and id must match, since && binds tighter than ||;
                // other kinds ignore typeName and id. Example: kind Rule, typeName EnVCTeacher, id
                // 7 keeps only the items stored for that teacher.
                if (item.Kind == kind && (kind != RuleValueItemKind.Rule || item.EntityTypeName == typeName && item.EntityId == id))
                    list.Add(new VcTimeValue<AbsRule> { Time = new VcTime(item.TimeValue), Value = item.Value });
            }
            return list;
        }

        public IList<EnVCRuleValue> ListRuleValue() { return Data.RuleValues; }

        /// <summary>
        /// A copy, like the base-data lists.
        /// </summary>
        public IList<EnVCRuleGroup> ListRuleGroup() { return new List<EnVCRuleGroup>(Data.RuleGroups); }

        public IList<EnVCRuleGroupMember> ListRuleGroupMember() { return Data.RuleGroupMembers; }
    }
}
