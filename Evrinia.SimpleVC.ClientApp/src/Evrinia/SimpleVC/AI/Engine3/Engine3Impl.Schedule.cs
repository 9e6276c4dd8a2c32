using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.AI.Engine3
{
    /// <summary>
    /// Automatic scheduling and the hand edits of the timetables.
    /// </summary>
    public partial class Engine3Impl
    {
        private static bool IsMovable(EnVCLessonAct act)
        {
            return !act.IsFixed && !act.IsLocked;
        }

        private static void Unplace(EnVCLessonAct act)
        {
            act.IsInSchedule = false;
            act.TimeValue = 0;
        }

        /// <summary>
        /// Schedules by kind: only the pending acts; all movable acts anew; the pending acts and those
        /// badly placed; or the pending acts and then each placed act moved to a better time.
        /// Fixed and locked acts stay where they are. Key is true when no act is left failed.
        /// </summary>
        public KeyText<bool> Schedule(ScheduleKind kind)
        {
            List<EnVCLessonActEgn> list = Acts;
            if (kind == ScheduleKind.ReSchedule)
                foreach (EnVCLessonActEgn act in list) if (IsMovable(act)) Unplace(act);
            if (kind == ScheduleKind.ContinueSchedule)
            {
                VcFailLsnActContainer failed = GetFailedActList();
                foreach (IList<EnVCLessonActEgn> acts in new[] { failed.TchClashActList, failed.ClsrmClashActList, failed.EstopActList, failed.DblLsnStartTimeVoidActList })
                    foreach (EnVCLessonActEgn act in acts) if (IsMovable(act)) Unplace(act);
            }
            Place(list.FindAll(x => !x.IsInSchedule), false);
            if (kind == ScheduleKind.Perfect) Place(list.FindAll(x => x.IsInSchedule && IsMovable(x)), true);
            Notify(Message_UI.ScheduleSome);
            int count = GetFailedActList().FailedActCount;
            return new KeyText<bool>(count == 0, count == 0 ? null : "尚存在待处理课节 " + count);
        }

        /// <summary>
        /// Places the class's pending acts, then calls notify.
        /// </summary>
        public void ScheduleFailActs(EnVCSquad squad, VoidEvent notify)
        {
            Place(Acts.FindAll(x => !x.IsInSchedule && Involves(x.SquadLesson, squad)), false);
            Notify(Message_UI.ScheduleSome);
            if (notify != null) notify();
        }

        /// <summary>
        /// Puts each act (fixed, then locked, then the rest; doubles and joint lessons first) at the
        /// best time where its classes, teachers and special rooms are free, its periods exist, no
        /// rule forbids it and, for a double act, it may start. The best time has the strongest rules
        /// in favour and the fewest acts of the same lesson that day. An act with no such time stays
        /// pending; with move, a placed act is taken up and put at the best time, which may be its own.
        /// </summary>
        private void Place(List<EnVCLessonActEgn> todo, bool move)
        {
            List<EnVCLessonActEgn> all = Acts;
            Board board = BuildBoard(all);
            RuleBook book = BuildRules();
            VcSolution solution = new VcSolution(design.NowSolution);
            List<VcTime> times = new List<VcTime>(solution.EachTime());
            todo.Sort((x, y) =>
            {
                int c = y.IsDblLessonAct.CompareTo(x.IsDblLessonAct);
                return c != 0 ? c : Bookings(y.SquadLesson).Count.CompareTo(Bookings(x.SquadLesson).Count);
            });
            foreach (EnVCLessonActEgn act in VcCommonLogic.EachActByLevel(todo))
            {
                List<KeyValuePair<ClashKind, long>> bookings = Bookings(act.SquadLesson);
                List<object> owners = RuleOwners(act.SquadLesson, book);
                if (move) board.Set(act, bookings, false);
                int bestScore = int.MinValue;
                VcTime best = new VcTime();
                foreach (VcTime time in times)
                {
                    if (!solution.TimeIsEnabled(time, act.IsDblLessonAct)) continue;
                    if (act.IsDblLessonAct && book.DblStarts.Count > 0 && !book.DblStarts.Contains(time.Int32Value)) continue;
                    if (new List<KeyValuePair<KeyValuePair<ClashKind, long>, EnVCLessonActEgn>>(board.Clashes(act, bookings, time)).Count > 0) continue;
                    AbsRule rule = RuleAt(RuleSources(act, time, book, owners));
                    if (rule == AbsRule.Forbid) continue;
                    int sameDay = all.FindAll(x => x != act && x.IsInSchedule && x.SquadLessonId == act.SquadLessonId && x.Time.Day == time.Day).Count;
                    int score = (int)rule * 10 - sameDay * 5;
                    if (score > bestScore)
                    {
                        bestScore = score;
                        best = time;
                    }
                }
                if (bestScore == int.MinValue)
                {
                    if (move) board.Set(act, bookings, true);
                    continue;
                }
                act.TimeValue = best.Int32Value;
                act.IsInSchedule = true;
                board.Set(act, bookings, true);
            }
        }

        /// <summary>
        /// Moves an act to a time by hand; fixed and locked acts stay, and its classes must be free.
        /// Teachers and rooms may clash: that shows in the failed acts.
        /// </summary>
        public KeyText<bool> MoveAct(EnVCLessonActEgn value, VcTime time)
        {
            EnVCLessonActEgn act = Find(value);
            if (act == null || !IsMovable(act)) return new KeyText<bool>(false, "固定课或锁定课不能移动");
            if (!new VcSolution(design.NowSolution).TimeIsEnabled(time, act.IsDblLessonAct)) return new KeyText<bool>(false, "该时间不可排课");
            foreach (var clash in BuildBoard(Acts).Clashes(act, Bookings(act.SquadLesson), time))
                if (clash.Key.Key == ClashKind.SquadClash) return new KeyText<bool>(false, "班级在该时间已有课");
            act.TimeValue = time.Int32Value;
            act.IsInSchedule = true;
            Notify(Message_UI.ScheduleSome);
            return new KeyText<bool>(true);
        }

        /// <summary>
        /// Swaps the times of two placed acts.
        /// </summary>
        public KeyText<bool> ExchangeActs(EnVCLessonActEgn value1, EnVCLessonActEgn value2)
        {
            EnVCLessonActEgn a = Find(value1), b = Find(value2);
            if (a == null || b == null || !IsMovable(a) || !IsMovable(b)) return new KeyText<bool>(false, "固定课或锁定课不能移动");
            VcSolution solution = new VcSolution(design.NowSolution);
            if (!a.IsInSchedule || !b.IsInSchedule || !solution.TimeIsEnabled(b.Time, a.IsDblLessonAct) || !solution.TimeIsEnabled(a.Time, b.IsDblLessonAct))
                return new KeyText<bool>(false, "该时间不可排课");
            int time = a.TimeValue;
            a.TimeValue = b.TimeValue;
            b.TimeValue = time;
            Notify(Message_UI.ScheduleSome);
            return new KeyText<bool>(true);
        }

        /// <summary>
        /// Takes an act out of the timetable; it becomes pending.
        /// </summary>
        public KeyText<bool> RemoveActFromSchedule(EnVCLessonActEgn value)
        {
            EnVCLessonActEgn act = Find(value);
            if (act == null || !IsMovable(act)) return new KeyText<bool>(false, "固定课或锁定课不能移动");
            Unplace(act);
            Notify(Message_UI.ScheduleSome);
            return new KeyText<bool>(true);
        }

        /// <summary>
        /// The rules that apply to the act if it is at the time, with their sources.
        /// </summary>
        public IList<VcLsnActRuleSourceItem> GetActRuleSources(EnVCLessonActEgn act, VcTime time)
        {
            RuleBook book = BuildRules();
            return RuleSources(act, time, book, RuleOwners(act.SquadLesson, book));
        }

        /// <summary>
        /// The acts that would clash with the act at the time, and on what.
        /// </summary>
        public IList<VcLsnActClashSourceItem> GetActClashSources(EnVCLessonActEgn act, VcTime time)
        {
            List<VcLsnActClashSourceItem> list = new List<VcLsnActClashSourceItem>();
            foreach (var clash in BuildBoard(Acts).Clashes(act, Bookings(act.SquadLesson), time))
            {
                ISlnEntity entity = clash.Key.Key == ClashKind.SquadClash ? (ISlnEntity)BaseData.TryGetSquad(clash.Key.Value)
                    : clash.Key.Key == ClashKind.TeacherClash ? (ISlnEntity)BaseData.TryGetTeacher(clash.Key.Value) : BaseData.TryGetClassroom(clash.Key.Value);
                list.Add(new VcLsnActClashSourceItem { ClashKind = clash.Key.Key, ClashAct = clash.Value, ClashEntity = entity, Sequence = clash.Value.Time.ToString() });
            }
            return list;
        }
    }
}
