/*
 * Wraps the provider's lesson acts for the scheduling engine and tracks unsaved edits against a
 * baseline kept per act. The Acts property rebuilds the wrappers only when the provider returns a
 * different list instance, carrying over any wrapper whose time, placement, lock or fix flag
 * differs from its baseline. GetModifiedActs, Save and Cancel all compare with or restore from
 * that baseline. Lookups by entity go through the class lesson's classes, teachers, classrooms or
 * course, and the state changes end with a UI message through Notify.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.AI.Engine3
{
    /// <summary>
    /// The scheduling engine of the open solution. It takes the lesson acts from the design's
    /// providers, keeps the changes made to them until Save or Cancel, and reports what is not well
    /// placed. It tells the UI through the IUIModule given, else through the design.
    /// </summary>
    public partial class Engine3Impl : ISlnDsnEngine
    {
        private readonly IScheduleDesignBizLogic design;
        private readonly IUIModule ui;
        /// <summary>
        /// The list instance last read from the provider; Acts compares it by reference, so acts
        /// added to that same instance later are not picked up.
        /// </summary>
        private IList<EnVCLessonAct> source;
        private List<EnVCLessonActEgn> acts = new List<EnVCLessonActEgn>();
        /// <summary>
        /// Baseline per AutoId: the provider item each wrapper was built from, which Changed
        /// compares with and Cancel copies back. It is rebuilt together with acts, so every wrapper
        /// has an entry.
        /// </summary>
        private Dictionary<long, EnVCLessonAct> loaded = new Dictionary<long, EnVCLessonAct>();

        public Engine3Impl(IScheduleDesignBizLogic scheduleDesign, IUIModule ui)
        {
            design = scheduleDesign;
            this.ui = ui;
        }

        private void Notify(Message_UI message)
        {
            // The IUIModule passed to the constructor wins; without it the design is used only if
            // it implements IUIModule, else the message is dropped.
            IUIModule target = ui ?? design as IUIModule;
            if (target != null) target.UIMessageHandler(message, null);
        }

        private IDataProviderBaseData BaseData { get { return design.BaseDataMng.BaseDataProvider; } }

        /// <summary>
        /// The acts, taken anew when the provider has loaded new ones; unsaved changes carry over.
        /// </summary>
        private List<EnVCLessonActEgn> Acts
        {
            get
            {
                IDataProviderLesson provider = design.LessonMng.LessonProvider;
                IList<EnVCLessonAct> list = provider.ListLessonAct();
                // Same list instance as last time: keep the wrappers and their edits.
                if (ReferenceEquals(list, source)) return acts;
                Dictionary<long, EnVCLessonActEgn> changed = new Dictionary<long, EnVCLessonActEgn>();
                // Edits must be read before loaded is replaced, since Changed compares against the
                // old baseline.
                foreach (EnVCLessonActEgn act in Changed(acts)) changed[act.AutoId] = act;
                source = list;
                acts = new List<EnVCLessonActEgn>();
                loaded = new Dictionary<long, EnVCLessonAct>();
                foreach (EnVCLessonAct item in list)
                {
                    EnVCLessonActEgn act = new EnVCLessonActEgn(item) { SquadLesson = provider.TryGetSquadLesson(item.SquadLessonId) };
                    // An act whose class lesson is not found is left out of both acts and loaded,
                    // so the engine never sees it.
                    if (act.SquadLesson == null) continue;
                    EnVCLessonActEgn old;
                    // Unsaved edits of an act still present carry over by AutoId; edits of acts no
                    // longer in the list are dropped.
                    if (changed.TryGetValue(act.AutoId, out old)) CopyState(old, act);
                    loaded[act.AutoId] = item;
                    acts.Add(act);
                }
                return acts;
            }
        }

        /// <summary>
        /// Only these four fields count as a change, so Save sends exactly the acts where one of
        /// them differs.
        /// </summary>
        private static bool SameState(EnVCLessonAct a, EnVCLessonAct b)
        {
            return a.TimeValue == b.TimeValue && a.IsInSchedule == b.IsInSchedule && a.IsLocked == b.IsLocked && a.IsFixed == b.IsFixed;
        }

        private static void CopyState(EnVCLessonAct from, EnVCLessonAct to)
        {
            to.TimeValue = from.TimeValue;
            to.IsInSchedule = from.IsInSchedule;
            to.IsLocked = from.IsLocked;
            to.IsFixed = from.IsFixed;
        }

        private List<EnVCLessonActEgn> Changed(List<EnVCLessonActEgn> list)
        {
            return list.FindAll(x => !SameState(x, loaded[x.AutoId]));
        }

        private EnVCLessonActEgn Find(EnVCLessonAct act)
        {
            // Matched by AutoId in the current wrappers, so a caller may pass an older instance or
            // a raw act; null when none matches.
            return Acts.Find(x => x.AutoId == act.AutoId);
        }

        public bool IsModified { get { return GetModifiedActs().Count > 0; } }

        public IList<EnVCLessonActEgn> GetModifiedActs()
        {
            return Changed(Acts);
        }

        /// <summary>
        /// Saves the changed acts; a refusal of the server is ServiceFail, a failed call AdapterFail.
        /// </summary>
        public KeyText<WSAdapterResultKind> Save()
        {
            List<EnVCLessonAct> changed = new List<EnVCLessonAct>(GetModifiedActs());
            // Nothing changed: report success without calling the server or notifying.
            if (changed.Count == 0) return new KeyText<WSAdapterResultKind>(WSAdapterResultKind.Successful);
            try
            {
                KeyText<bool> result = design.LessonMng.ModifyLessonActStateAndTime(changed);
                // Sent only when the call returns, whether the server accepted or refused; an
                // exception skips it.
                Notify(Message_UI.ScheduleIsModifiedChanged);
                return new KeyText<WSAdapterResultKind>(result.Key ? WSAdapterResultKind.Successful : WSAdapterResultKind.ServiceFail, result.Text);
            }
            catch (Exception ex)
            {
                return new KeyText<WSAdapterResultKind>(WSAdapterResultKind.AdapterFail, ex.Message);
            }
        }

        public void Cancel()
        {
            // Restores the four tracked fields of every wrapper from its baseline, undoing
            // placements, moves and lock changes alike.
            foreach (EnVCLessonActEgn act in Acts) CopyState(loaded[act.AutoId], act);
            Notify(Message_UI.ScheduleSome);
        }

        /// <summary>
        /// The grades (their classes), then all teachers, all courses and all classrooms.
        /// </summary>
        public IList<IViewEntity> ListGroup()
        {
            List<IViewEntity> list = new List<IViewEntity>();
            foreach (EnVCGrade grade in BaseData.ListGrade()) list.Add(grade);
            list.Add(new ViewEntityCommon { TheTypeText = "教师", Name = "全部教师" });
            list.Add(new ViewEntityCommon { TheTypeText = "课程", Name = "全部课程" });
            list.Add(new ViewEntityCommon { TheTypeText = "场地", Name = "全部场地" });
            return list;
        }

        public IList<IViewEntity> ListMember(IViewEntity group)
        {
            List<IViewEntity> list = new List<IViewEntity>();
            // Members come from the group's SourceEntity if it is a grade, else from the type text
            // set in ListGroup; any other group yields an empty list.
            EnVCGrade grade = group.SourceEntity as EnVCGrade;
            if (grade != null)
                foreach (EnVCSquad squad in BaseData.ListSquad()) { if (squad.GradeId == grade.AutoId) list.Add(squad); }
            else if (group.TheTypeText == "教师") list.AddRange(BaseData.ListTeacher());
            else if (group.TheTypeText == "课程") list.AddRange(BaseData.ListCourse());
            else if (group.TheTypeText == "场地") list.AddRange(BaseData.ListClassroom());
            return list;
        }

        /// <summary>
        /// Whether the class lesson involves the class, teacher, course or classroom.
        /// </summary>
        private static bool Involves(EnVCSquadLesson lesson, ISlnEntity entity)
        {
            if (entity is EnVCSquad) return Contains(lesson.EachSquadId(), entity.AutoId);
            if (entity is EnVCTeacher) return Contains(lesson.EachTeacherId(), entity.AutoId);
            if (entity is EnVCClassroom) return Contains(lesson.EachClassroomId(), entity.AutoId);
            if (entity is EnVCCourse) return lesson.CourseId == entity.AutoId;
            // Entities of any other type involve no lesson.
            return false;
        }

        private static bool Contains(IEnumerable<long> ids, long id)
        {
            foreach (long item in ids) if (item == id) return true;
            return false;
        }

        /// <summary>
        /// Every act of the entity, placed or not (an empty list when it has none).
        /// </summary>
        public IList<EnVCLessonActEgn> GetEntitySchedule(ISlnEntity entity)
        {
            return Acts.FindAll(x => Involves(x.SquadLesson, entity));
        }

        /// <summary>
        /// The placed acts, locked or not, that the lock manager works on.
        /// </summary>
        public IList<EnVCLessonActEgn> GetLockedActs()
        {
            return Acts.FindAll(x => x.IsInSchedule);
        }

        public KeyText<bool> LockActs(IList<EnVCLessonActEgn> values)
        {
            return SetLocked(values, true);
        }

        public KeyText<bool> UnLockActs(IList<EnVCLessonActEgn> values)
        {
            return SetLocked(values, false);
        }

        private KeyText<bool> SetLocked(IList<EnVCLessonActEgn> values, bool locked)
        {
            foreach (EnVCLessonActEgn item in values)
            {
                EnVCLessonActEgn act = Find(item);
                // Unknown, fixed and unplaced acts are skipped silently; the result is true even
                // when nothing changed.
                if (act != null && !act.IsFixed && act.IsInSchedule) act.IsLocked = locked;
            }
            Notify(Message_UI.LockMng);
            return new KeyText<bool>(true);
        }
    }
}
