namespace Evrinia.SimpleVC.WSAdapter
{
    using System.Collections.Generic;
    using Evrinia.SimpleVC.WSAdapter.LessonMngRef;
    using TorsaRen.Extend;
    using TorsaRen.Framework.WSModelConvert;

    /// <summary>
    /// The lesson calls of the client: grade lessons, special lessons, fixed times, teachers and
    /// classrooms of class lessons, head teachers, and saving the acts' times and states. The
    /// server creates and removes the acts as the lessons change.
    /// </summary>
    public class LessonMngAdapter
    {
        private WSAdapterImpl ThisModule;
        private LessonMngSvc svc;

        protected IWSModelConverter LocalRemote { get; private set; }

        internal LessonMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new WSModelConverterImpl();
        }

        private LessonMngSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new LessonMngSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        private KeyText<bool> ToLocal(KeyTextOfBoolean value)
        {
            return LocalRemote.Convert<KeyTextOfBoolean, KeyText<bool>>(value);
        }

        private LessonMngRef.EnVCSquadLesson ToRemote(Model.EnVCSquadLesson value)
        {
            return LocalRemote.Convert<Model.EnVCSquadLesson, LessonMngRef.EnVCSquadLesson>(value);
        }

        private LessonMngRef.EnVCSquadLesson[] ToRemote(IList<Model.EnVCSquadLesson> values)
        {
            return LocalRemote.ToArray<Model.EnVCSquadLesson, LessonMngRef.EnVCSquadLesson>(values);
        }

        private LessonMngRef.EnVCLessonAct[] ToRemote(IList<Model.EnVCLessonAct> values)
        {
            return LocalRemote.ToArray<Model.EnVCLessonAct, LessonMngRef.EnVCLessonAct>(values);
        }

        /// <summary>
        /// The stored special lesson with its AutoId (its acts are made), or null and the reason.
        /// </summary>
        public KeyText<Model.EnVCSquadLesson> AddSpecialLsn(Model.EnVCSquadLesson value)
        {
            return LocalRemote.Convert<KeyTextOfEnVCSquadLesson, KeyText<Model.EnVCSquadLesson>>(GetSvc().AddSpecialLsn(ToRemote(value)));
        }

        public KeyText<bool> ModifySpecialLsn(Model.EnVCSquadLesson value)
        {
            return ToLocal(GetSvc().ModifySpecialLsn(ToRemote(value)));
        }

        public KeyText<bool> DeleteSpecialLsn(Model.EnVCSquadLesson value)
        {
            return ToLocal(GetSvc().DeleteSpecialLsn(ToRemote(value)));
        }

        /// <summary>
        /// Replaces the grade's fixed acts (TimeValue 0 = not placed) and fixes the matching acts of
        /// its classes' lessons.
        /// </summary>
        public KeyText<bool> SetGradeFixedLesson(Model.EnVCGrade grade, IList<Model.EnVCGradeFixedLsnAct> values)
        {
            var pGrade = LocalRemote.Convert<Model.EnVCGrade, LessonMngRef.EnVCGrade>(grade);
            var pValues = LocalRemote.ToArray<Model.EnVCGradeFixedLsnAct, LessonMngRef.EnVCGradeFixedLsnAct>(values);
            return ToLocal(GetSvc().SetGradeFixedLesson(pGrade, pValues));
        }

        /// <summary>
        /// Fixes acts of one class lesson at the times of the passed acts (double or single alike).
        /// </summary>
        public KeyText<bool> TimeAppointed_CommonLesson(long squadLessonId, IList<Model.EnVCLessonAct> values)
        {
            return ToLocal(GetSvc().TimeAppointed_CommonLesson(squadLessonId, ToRemote(values)));
        }

        /// <summary>
        /// Saves the Teacher1Id..Teacher4Id of the lessons.
        /// </summary>
        public KeyText<bool> AppointLessonTeacher(long solutionId, IList<Model.EnVCSquadLesson> valueList)
        {
            return ToLocal(GetSvc().AppointLessonTeacher(solutionId, ToRemote(valueList)));
        }

        /// <summary>
        /// Saves the Classroom1Id..Classroom4Id of the lessons.
        /// </summary>
        public KeyText<bool> AppointLessonClassroom(long solutionId, IList<Model.EnVCSquadLesson> valueList)
        {
            return ToLocal(GetSvc().AppointLessonClassroom(solutionId, ToRemote(valueList)));
        }

        /// <summary>
        /// Saves the TimeValue, IsInSchedule, IsFixed and IsLocked of the acts.
        /// </summary>
        public KeyText<bool> ModifyLessonActStateAndTime(long solutionId, IList<Model.EnVCLessonAct> values)
        {
            return ToLocal(GetSvc().ModifyLessonActStateAndTime(solutionId, ToRemote(values)));
        }

        /// <summary>
        /// As ModifyLessonActStateAndTime, the acts sent as one ExGZip packet.
        /// </summary>
        public KeyText<bool> ModifyLessonActStateAndTime_GZip(long solutionId, IList<Model.EnVCLessonAct> values)
        {
            var acts = LocalRemote.ToArray<Model.EnVCLessonAct, Model.EnVCLessonAct>(values);
            return ToLocal(GetSvc().ModifyLessonActStateAndTime_GZip(solutionId, ExGZip.SerializeObject(acts)));
        }

        /// <summary>
        /// Sets each class's (EntityId) head teacher (RelationId, 0 for none).
        /// </summary>
        public KeyText<bool> SetSquadHeadTch(long solutionId, IList<Model.VcEntityRelation> values)
        {
            var pValues = LocalRemote.ToArray<Model.VcEntityRelation, LessonMngRef.VcEntityRelation>(values);
            return ToLocal(GetSvc().SetSquadHeadTch(solutionId, pValues));
        }

        /// <summary>
        /// Saves the grade lessons (a count of 0 removes one) and gives every class of the grade its
        /// lesson and acts. Without isImport the values are all the lessons of their grades, and the
        /// grades' other lessons go. Key is the grades' stored lessons, or null and the reason.
        /// </summary>
        public KeyText<IList<Model.EnVCGradeLesson>> SetGradeLesson(long solutionId, IList<Model.EnVCGradeLesson> values, bool isImport)
        {
            var pValues = LocalRemote.ToArray<Model.EnVCGradeLesson, LessonMngRef.EnVCGradeLesson>(values);
            var ret = GetSvc().SetGradeLesson(solutionId, pValues, isImport);
            return LocalRemote.Convert<KeyTextOfListOfEnVCGradeLesson, KeyText<IList<Model.EnVCGradeLesson>>>(ret);
        }

        /// <summary>
        /// Saves special lessons: with isImport every row is new, else a row with an AutoId changes
        /// that lesson; with isOverrideLike a new row replaces a lesson of the same course, kind and
        /// classes. Key is the stored rows, or null and the reason.
        /// </summary>
        public KeyText<IList<Model.EnVCSquadLesson>> SetSpecialLsn(long solutionId, IList<Model.EnVCSquadLesson> values, bool isImport, bool isOverrideLike)
        {
            var ret = GetSvc().SetSpecialLsn(solutionId, ToRemote(values), isImport, isOverrideLike);
            return LocalRemote.Convert<KeyTextOfListOfEnVCSquadLesson, KeyText<IList<Model.EnVCSquadLesson>>>(ret);
        }
    }
}
