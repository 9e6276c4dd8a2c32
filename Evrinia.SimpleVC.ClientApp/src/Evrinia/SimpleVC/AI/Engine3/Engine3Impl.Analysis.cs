/*
 * Analyses where the engine's acts are placed. A Board indexes the placed acts by each class,
 * teacher and special classroom they book and by each period they cover, so finding a clash is a
 * lookup. A RuleBook gathers the solution's rule values, group memberships and allowed double-act
 * starts. GetFailedActList builds both afresh and files each act under its first failing check.
 * GetTeacherFailActList groups placed acts by teacher and scans them for long runs and for days on
 * which parallel lessons of one course differ.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.AI.Engine3
{
    /// <summary>
    /// Who is booked when, the time rules that apply to an act, and what is not well placed.
    /// </summary>
    public partial class Engine3Impl
    {
        /// <summary>
        /// A teacher with more periods in a row than this, within a part of the day, is overtired.
        /// </summary>
        private const int MaxPeriodsInRow = 3;

        /// <summary>
        /// A double act covers its own time and the next one, and a single act covers only its own;
        /// Board, RuleSources and the run scan all rely on this.
        /// </summary>
        private static IEnumerable<VcTime> Periods(EnVCLessonAct act, VcTime time)
        {
            yield return time;
            if (act.IsDblLessonAct) yield return time.GetNext();
        }

        /// <summary>
        /// What an act books: its classes (S), teachers (T) and special classrooms (R).
        /// </summary>
        private List<KeyValuePair<ClashKind, long>> Bookings(EnVCSquadLesson lesson)
        {
            List<KeyValuePair<ClashKind, long>> list = new List<KeyValuePair<ClashKind, long>>();
            foreach (long id in lesson.EachSquadId()) list.Add(new KeyValuePair<ClashKind, long>(ClashKind.SquadClash, id));
            foreach (long id in lesson.EachTeacherId()) list.Add(new KeyValuePair<ClashKind, long>(ClashKind.TeacherClash, id));
            // Only special classrooms are booked, so ordinary rooms never clash; an id with no
            // classroom is skipped.
            foreach (long id in lesson.EachClassroomId())
            {
                EnVCClassroom room = BaseData.TryGetClassroom(id);
                if (room != null && room.TheType == ClassroomType.Special) list.Add(new KeyValuePair<ClashKind, long>(ClashKind.ClassroomClash, id));
            }
            return list;
        }

        /// <summary>
        /// The placed acts by what they book and when.
        /// </summary>
        private class Board
        {
            /// <summary>
            /// Each cell lists the acts that hold one booking at one period.
            /// </summary>
            private readonly Dictionary<string, List<EnVCLessonActEgn>> cells = new Dictionary<string, List<EnVCLessonActEgn>>();

            private static string Key(KeyValuePair<ClashKind, long> booking, VcTime period)
            {
                // For a teacher booking with id 42 at a period whose Int32Value is 305, the key is
                // the kind's number followed by ":42@305".
                return (int)booking.Key + ":" + booking.Value + "@" + period.Int32Value;
            }

            public void Set(EnVCLessonActEgn act, List<KeyValuePair<ClashKind, long>> bookings, bool add)
            {
                foreach (VcTime period in Periods(act, act.Time))
                    foreach (KeyValuePair<ClashKind, long> booking in bookings)
                    {
                        List<EnVCLessonActEgn> list;
                        // The list is created even when removing; removing drops one occurrence of
                        // the act.
                        if (!cells.TryGetValue(Key(booking, period), out list)) cells[Key(booking, period)] = list = new List<EnVCLessonActEgn>();
                        if (add) list.Add(act);
                        else list.Remove(act);
                    }
            }

            /// <summary>
            /// The other acts that book the same at one of the periods.
            /// </summary>
            public IEnumerable<KeyValuePair<KeyValuePair<ClashKind, long>, EnVCLessonActEgn>> Clashes(EnVCLessonActEgn act, List<KeyValuePair<ClashKind, long>> bookings, VcTime time)
            {
                // This uses the time argument rather than act.Time, so it can test a time the act
                // is not at. An act met at both periods of a double act, or under several
                // bookings, is yielded once per match.
                foreach (VcTime period in Periods(act, time))
                    foreach (KeyValuePair<ClashKind, long> booking in bookings)
                    {
                        List<EnVCLessonActEgn> list;
                        if (!cells.TryGetValue(Key(booking, period), out list)) continue;
                        foreach (EnVCLessonActEgn other in list)
                            if (other != act) yield return new KeyValuePair<KeyValuePair<ClashKind, long>, EnVCLessonActEgn>(booking, other);
                    }
            }
        }

        private Board BuildBoard(IEnumerable<EnVCLessonActEgn> values)
        {
            Board board = new Board();
            // Acts not in the schedule are left off the board, so they clash with nothing.
            foreach (EnVCLessonActEgn act in values)
                if (act.IsInSchedule) board.Set(act, Bookings(act.SquadLesson), true);
            return board;
        }

        /// <summary>
        /// The solution's rule values by owner ("TypeName:id", "LessonKind:kind") and time, the groups
        /// of each member, and the allowed start times of double acts.
        /// </summary>
        private class RuleBook
        {
            public readonly Dictionary<string, Dictionary<int, AbsRule>> Rules = new Dictionary<string, Dictionary<int, AbsRule>>();
            public readonly Dictionary<string, List<EnVCRuleGroup>> GroupsOf = new Dictionary<string, List<EnVCRuleGroup>>();
            /// <summary>
            /// When this set is empty, any start is allowed; RuleSources checks it only when it
            /// holds something.
            /// </summary>
            public readonly HashSet<int> DblStarts = new HashSet<int>();

            public static string Key(object owner)
            {
                if (owner is LessonKind) return "LessonKind:" + owner;
                // Any other owner must implement ISlnEntity, or the cast throws. For example, an
                // EnVCTeacher with AutoId 7 gives "EnVCTeacher:7", and LessonKind.Normal gives
                // "LessonKind:Normal".
                return owner.GetType().Name + ":" + ((ISlnEntity)owner).AutoId;
            }

            public void Add(string owner, int time, AbsRule value)
            {
                Dictionary<int, AbsRule> rules;
                if (!Rules.TryGetValue(owner, out rules)) Rules[owner] = rules = new Dictionary<int, AbsRule>();
                // A later value for the same owner and time replaces the earlier one.
                rules[time] = value;
            }

            public AbsRule At(object owner, VcTime time)
            {
                Dictionary<int, AbsRule> rules;
                AbsRule value;
                // A missing owner or time gives AbsRule.Common, which RuleSources treats as no
                // rule.
                return Rules.TryGetValue(Key(owner), out rules) && rules.TryGetValue(time.Int32Value, out value) ? value : AbsRule.Common;
            }
        }

        private RuleBook BuildRules()
        {
            RuleBook book = new RuleBook();
            foreach (EnVCRuleValue item in design.RuleValueMng.RuleValueProvider.ListRuleValue())
            {
                // Double-start items only fill DblStarts. Rule items are keyed by entity type name
                // and id, which match Key only when the stored type name equals the class name.
                // Every other kind is a lesson-kind rule: NormalLsnRule goes to Normal and any
                // other kind to SelfStudy.
                if (item.Kind == RuleValueItemKind.DblLessonActStartTime) book.DblStarts.Add(item.TimeValue);
                else if (item.Kind == RuleValueItemKind.Rule) book.Add(item.EntityTypeName + ":" + item.EntityId, item.TimeValue, item.Value);
                else book.Add("LessonKind:" + (item.Kind == RuleValueItemKind.NormalLsnRule ? LessonKind.Normal : LessonKind.SelfStudy), item.TimeValue, item.Value);
            }
            Dictionary<long, EnVCRuleGroup> groups = new Dictionary<long, EnVCRuleGroup>();
            foreach (EnVCRuleGroup group in design.RuleGroupMng.RuleGroupProvider.ListRuleGroup()) groups[group.AutoId] = group;
            foreach (EnVCRuleGroupMember member in design.RuleGroupMng.RuleGroupProvider.ListRuleGroupMember())
            {
                EnVCRuleGroup group;
                // Members whose group is not listed are skipped.
                if (!groups.TryGetValue(member.RuleGroupId, out group)) continue;
                string key = member.MemberTypeName + ":" + member.MemberId;
                List<EnVCRuleGroup> list;
                if (!book.GroupsOf.TryGetValue(key, out list)) book.GroupsOf[key] = list = new List<EnVCRuleGroup>();
                list.Add(group);
            }
            return book;
        }

        /// <summary>
        /// Whose rules apply to a lesson: its classes and their grades, course, teachers, classrooms,
        /// the lesson and its grade lesson, the groups of all these, and its lesson kind.
        /// </summary>
        private List<object> RuleOwners(EnVCSquadLesson lesson, RuleBook book)
        {
            List<object> owners = new List<object>();
            foreach (long id in lesson.EachSquadId())
            {
                EnVCSquad squad = BaseData.TryGetSquad(id);
                if (squad == null) continue;
                owners.Add(squad);
                EnVCGrade grade = BaseData.TryGetGrade(squad.GradeId);
                // A grade shared by several classes is added once.
                if (grade != null && !owners.Contains(grade)) owners.Add(grade);
            }
            EnVCCourse course = BaseData.TryGetCourse(lesson.CourseId);
            if (course != null) owners.Add(course);
            foreach (long id in lesson.EachTeacherId()) { EnVCTeacher x = BaseData.TryGetTeacher(id); if (x != null) owners.Add(x); }
            foreach (long id in lesson.EachClassroomId()) { EnVCClassroom x = BaseData.TryGetClassroom(id); if (x != null) owners.Add(x); }
            owners.Add(lesson);
            foreach (EnVCGradeLesson gradeLesson in design.LessonMng.ListGradeLesson())
                if (gradeLesson.AutoId == lesson.GradeLessonId) owners.Add(gradeLesson);
            // This iterates a snapshot taken before any group is added, so only groups of the
            // direct owners are included, not groups of groups; each group is added once.
            foreach (object owner in owners.ToArray())
            {
                List<EnVCRuleGroup> groups;
                if (book.GroupsOf.TryGetValue(RuleBook.Key(owner), out groups))
                    foreach (EnVCRuleGroup group in groups) if (!owners.Contains(group)) owners.Add(group);
            }
            // Added after the group step, so lesson kinds are never looked up as group members.
            owners.Add(lesson.LessonKind);
            return owners;
        }

        /// <summary>
        /// The rules that apply to an act placed at a time, with where they come from.
        /// </summary>
        private List<VcLsnActRuleSourceItem> RuleSources(EnVCLessonActEgn act, VcTime time, RuleBook book, List<object> owners)
        {
            List<VcLsnActRuleSourceItem> list = new List<VcLsnActRuleSourceItem>();
            foreach (VcTime period in Periods(act, time))
                foreach (object owner in owners)
                {
                    AbsRule rule = book.At(owner, period);
                    // Sequence records which period of a double act the rule was found at.
                    if (rule != AbsRule.Common) list.Add(new VcLsnActRuleSourceItem { RuleEntity = owner, Rule = rule, Sequence = period.ToString() });
                }
            // A wrong start adds a Forbid marker instead of a real owner; RuleAt leaves it out,
            // and GetFailedActList reports it separately.
            if (act.IsDblLessonAct && book.DblStarts.Count > 0 && !book.DblStarts.Contains(time.Int32Value))
                list.Add(new VcLsnActRuleSourceItem { RuleEntity = new DblLsnStartTimeError(), Rule = AbsRule.Forbid, Sequence = time.ToString() });
            return list;
        }

        /// <summary>
        /// All rules of an act at a time added up.
        /// </summary>
        private static AbsRule RuleAt(List<VcLsnActRuleSourceItem> sources)
        {
            List<AbsRule> values = new List<AbsRule>();
            foreach (VcLsnActRuleSourceItem item in sources) if (!(item.RuleEntity is DblLsnStartTimeError)) values.Add(item.Rule);
            return VcCommonLogic.RuleAdd(values.ToArray());
        }

        private bool HasClash(Board board, EnVCLessonActEgn act, ClashKind kind)
        {
            // Only the kind of the clashing booking is compared; Clashes already excludes the
            // act's own entry on the board.
            foreach (var clash in board.Clashes(act, Bookings(act.SquadLesson), act.Time))
                if (clash.Key.Key == kind) return true;
            return false;
        }

        /// <summary>
        /// Every act that is not well placed, under its first cause: teacher clash, classroom clash,
        /// a forbidden time, not placed, a double act at a wrong start.
        /// </summary>
        public VcFailLsnActContainer GetFailedActList()
        {
            // The board and the rules are built once per call and shared by every act below.
            VcFailLsnActContainer result = new VcFailLsnActContainer();
            List<EnVCLessonActEgn> list = Acts;
            Board board = BuildBoard(list);
            RuleBook book = BuildRules();
            VcSolution solution = new VcSolution(design.NowSolution);
            foreach (EnVCLessonActEgn act in list)
            {
                // The checks run in this order, and each act lands in one list only. For example,
                // an act with both a teacher clash and a forbidden time appears only in
                // TchClashActList. Both acts of a clash are listed, because each finds the other.
                if (!act.IsInSchedule) { result.TimeIsVoidActList.Add(act); continue; }
                if (HasClash(board, act, ClashKind.TeacherClash)) { result.TchClashActList.Add(act); continue; }
                if (HasClash(board, act, ClashKind.ClassroomClash)) { result.ClsrmClashActList.Add(act); continue; }
                List<VcLsnActRuleSourceItem> sources = RuleSources(act, act.Time, book, RuleOwners(act.SquadLesson, book));
                if (RuleAt(sources) == AbsRule.Forbid) { result.EstopActList.Add(act); continue; }
                // A double act fails here when solution.TimeIsEnabled rejects its time with the
                // flag set, or when DblStarts excludes its start.
                if (act.IsDblLessonAct && (!solution.TimeIsEnabled(act.Time, true) || sources.Exists(x => x.RuleEntity is DblLsnStartTimeError)))
                    result.DblLsnStartTimeVoidActList.Add(act);
            }
            return result;
        }

        /// <summary>
        /// Acts of teachers with more than MaxPeriodsInRow periods in a row (TchTire), and acts of a
        /// teacher's course on a day that not every class of that course has it (MarchFail).
        /// </summary>
        public VcTeacherFailActContainer GetTeacherFailActList()
        {
            VcTeacherFailActContainer result = new VcTeacherFailActContainer();
            Dictionary<long, List<EnVCLessonActEgn>> byTeacher = new Dictionary<long, List<EnVCLessonActEgn>>();
            foreach (EnVCLessonActEgn act in Acts)
            {
                if (!act.IsInSchedule) continue;
                // An act with two teachers joins both teachers' lists.
                foreach (long id in act.SquadLesson.EachTeacherId())
                {
                    List<EnVCLessonActEgn> list;
                    if (!byTeacher.TryGetValue(id, out list)) byTeacher[id] = list = new List<EnVCLessonActEgn>();
                    list.Add(act);
                }
            }
            foreach (List<EnVCLessonActEgn> list in byTeacher.Values)
            {
                SortedDictionary<int, EnVCLessonActEgn> periods = new SortedDictionary<int, EnVCLessonActEgn>();
                foreach (EnVCLessonActEgn act in list)
                    foreach (VcTime period in Periods(act, act.Time)) periods[period.Int32Value] = act;
                List<EnVCLessonActEgn> run = new List<EnVCLessonActEgn>();
                int last = -1, length = 0;
                foreach (KeyValuePair<int, EnVCLessonActEgn> item in periods)
                {
                    // A run is a sequence of period values, each one above the last. With periods
                    // 101, 102, 103 and 104, the length reaches 4 at 104 and every act of that run
                    // is listed. A gap resets the length to 1 and starts a new run.
                    length = item.Key == last + 1 ? length + 1 : 1;
                    if (length == 1) run.Clear();
                    // A double act adds two to the length but enters the run once. For example, a
                    // double act at 101–102 with singles at 103 and 104 marks three acts.
                    if (!run.Contains(item.Value)) run.Add(item.Value);
                    if (length > MaxPeriodsInRow)
                        foreach (EnVCLessonActEgn act in run) if (!result.TchTireActList.Contains(act)) result.TchTireActList.Add(act);
                    last = item.Key;
                }

                // Groups this teacher's acts by class lesson for the parallel-course check.
                Dictionary<long, List<EnVCLessonActEgn>> byLesson = new Dictionary<long, List<EnVCLessonActEgn>>();
                foreach (EnVCLessonActEgn act in list)
                {
                    List<EnVCLessonActEgn> acts;
                    if (!byLesson.TryGetValue(act.SquadLessonId, out acts)) byLesson[act.SquadLessonId] = acts = new List<EnVCLessonActEgn>();
                    acts.Add(act);
                }
                foreach (List<EnVCLessonActEgn> lessonActs in byLesson.Values)
                {
                    EnVCSquadLesson lesson = lessonActs[0].SquadLesson;
                    List<List<EnVCLessonActEgn>> parallel = new List<List<EnVCLessonActEgn>>();
                    // Parallel lessons are this teacher's lessons of the same course, including
                    // the lesson itself; a lesson with CourseId 0 or less finds none.
                    foreach (List<EnVCLessonActEgn> other in byLesson.Values)
                        if (other[0].SquadLesson.CourseId == lesson.CourseId && lesson.CourseId > 0) parallel.Add(other);
                    // A course with only one lesson for this teacher has nothing to compare with.
                    if (parallel.Count < 2) continue;
                    // An act fails when some parallel lesson has no act on its day. For example,
                    // if class A has the course on Monday and Tuesday and class B on Monday and
                    // Wednesday, A's Tuesday act and B's Wednesday act are listed.
                    foreach (EnVCLessonActEgn act in lessonActs)
                        if (!parallel.TrueForAll(x => x.Exists(y => y.Time.Day == act.Time.Day)) && !result.MarchFailActList.Contains(act))
                            result.MarchFailActList.Add(act);
                }
            }
            return result;
        }
    }
}
