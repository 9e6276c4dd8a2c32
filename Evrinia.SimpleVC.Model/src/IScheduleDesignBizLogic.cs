using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// Designing timetables: the open solution, its data managers and its engine.
    /// </summary>
    public interface IScheduleDesignBizLogic
    {
        /// <summary>
        /// The open solution, or null.
        /// </summary>
        EnVCSolution NowSolution { get; }

        ISolutionMng_Client SolutionMng { get; }

        IBaseDataMng_Client BaseDataMng { get; }

        ILessonMng_Client LessonMng { get; }

        IRuleValueMng_Client RuleValueMng { get; }

        IRuleGroupMng_Client RuleGroupMng { get; }

        /// <summary>
        /// The engine of the open solution, or null.
        /// </summary>
        ISlnDsnEngine VcEngine { get; }

        KeyText<bool> OpenSolution(EnVCSolution value);

        void CloseSolution();

        /// <summary>
        /// Reloads the open solution's data after a dialog changed it, keeping the engine's unsaved acts.
        /// </summary>
        void SynchronizationClientModule();

        /// <summary>
        /// The address of a preview of the solution's published timetable.
        /// </summary>
        string BuileWebPublishTempKey(long solutionId);
    }

    /// <summary>
    /// Running a timetable through the term.
    /// </summary>
    public interface IScheduleExecBizLogic
    {
    }

    public interface IBaseDataMng_Client
    {
        IDataProviderBaseData BaseDataProvider { get; }

        IGradeMng_Client GradeMng { get; }

        ISquadMng_Client SquadMng { get; }

        ICourseMng_Client CourseMng { get; }

        ITeacherMng_Client TeacherMng { get; }

        IClassroomMng_Client ClassroomMng { get; }
    }

    public interface IGradeMng_Client
    {
        KeyText<EnVCGrade> Add(EnVCGrade value);
        EnVCGrade Get(long autoId);
        KeyText<bool> Remove(EnVCGrade value);
        KeyText<bool> Modify(EnVCGrade value);
        bool IsExist(EnVCGrade value);
        IList<EnVCGrade> Query(string name);
        IList<EnVCGrade> ListGrade();
    }

    public interface ICourseMng_Client
    {
        KeyText<EnVCCourse> Add(EnVCCourse value);
        EnVCCourse Get(long autoId);
        KeyText<bool> Remove(EnVCCourse value);
        KeyText<bool> Modify(EnVCCourse value);
        bool IsExist(EnVCCourse value);
        IList<EnVCCourse> Query(string name);
        IList<EnVCCourse> ListCourse();
    }

    public interface IClassroomMng_Client
    {
        KeyText<EnVCClassroom> Add(EnVCClassroom value);
        EnVCClassroom Get(long autoId);
        KeyText<bool> Remove(EnVCClassroom value);
        KeyText<bool> Modify(EnVCClassroom value);
        bool IsExist(EnVCClassroom value);
        IList<EnVCClassroom> Query(string name);
        IList<EnVCClassroom> ListClassroom();
    }

    /// <summary>
    /// The open solution's lessons: grade and special lessons, fixed acts, head teachers.
    /// </summary>
    public interface ILessonMng_Client
    {
        IDataProviderLesson LessonProvider { get; }

        /// <summary>
        /// The class lessons that come from grade lessons.
        /// </summary>
        IEnumerable<EnVCSquadLesson> ListCommonLsn();

        /// <summary>
        /// The special lessons.
        /// </summary>
        IEnumerable<EnVCSquadLesson> ListSpecialLsnLsn();

        KeyText<EnVCSquadLesson> AddSpecialLsn(EnVCSquadLesson value);
        KeyText<bool> ModifySpecialLsn(EnVCSquadLesson value);
        KeyText<bool> DeleteSpecialLsn(EnVCSquadLesson value);
        KeyText<IList<EnVCSquadLesson>> SetSpecialLsn(IList<EnVCSquadLesson> values, bool isImport, bool isOverrideLike);

        IList<EnVCGradeLesson> ListGradeLesson();
        IEnumerable<EnVCGradeLesson> GetGradeLesson(EnVCGrade grade);
        KeyText<IList<EnVCGradeLesson>> SetGradeLesson(IList<EnVCGradeLesson> values, bool isImport);

        /// <summary>
        /// A fresh copy of the grade's fixed acts.
        /// </summary>
        IList<EnVCGradeFixedLsnAct> GetGradeFixedLesson(EnVCGrade grade);
        KeyText<bool> SetGradeFixedLesson(EnVCGrade grade, IList<EnVCGradeFixedLsnAct> values);

        KeyText<bool> AppointLessonTeacher(IList<EnVCSquadLesson> values);
        KeyText<bool> AppointLessonClassroom(IList<EnVCSquadLesson> values);

        /// <summary>
        /// Saves the time and state of the acts.
        /// </summary>
        KeyText<bool> ModifyLessonActStateAndTime(IList<EnVCLessonAct> values);

        IList<VcSquadHeadTch> ListHeadTch();
        KeyText<bool> SetHeadTch(IList<VcSquadHeadTch> values);
        EnVCTeacher GetHeadTch(EnVCSquad squad);
        IList<EnVCSquad> GetHeadTchTo(EnVCTeacher teacher);

        /// <summary>
        /// The weekly normal and self-study lessons of every class, and of every teacher.
        /// </summary>
        IList<VcSqdLsnCountItem> ListSqdLsnCount();
        IList<VcTchLsnCountItem> ListTchLsnCount();
    }

    /// <summary>
    /// The open solution's time rules.
    /// </summary>
    public interface IRuleValueMng_Client
    {
        IDataProviderRuleValue RuleValueProvider { get; }

        /// <summary>
        /// A copy of the entity's rules; empty when it has none.
        /// </summary>
        IList<VcTimeValue<AbsRule>> GetEntityRule(ISlnEntity entity);
        KeyText<bool> SetEntityRule(ISlnEntity entity, IList<VcTimeValue<AbsRule>> values);

        IList<VcTimeValue<AbsRule>> GetLessonKindRule(LessonKind lessonKind);
        KeyText<bool> SetLessonKindRule(LessonKind lessonKind, IList<VcTimeValue<AbsRule>> values);

        IList<VcTime> ListDoubleLessonStartTime();
        KeyText<bool> SetDoubleLessonStartTime(IList<VcTime> values);
    }

    /// <summary>
    /// The open solution's rule groups.
    /// </summary>
    public interface IRuleGroupMng_Client
    {
        IDataProviderRuleGroup RuleGroupProvider { get; }

        IEnumerable<EnVCRuleGroupMember> GetMembers(EnVCRuleGroup group);
        KeyText<EnVCRuleGroup> AddGroup(EnVCRuleGroup value);
        KeyText<bool> ModifyGroup(EnVCRuleGroup value);
        KeyText<bool> RemoveGroup(EnVCRuleGroup value);
        KeyText<bool> SetMembers(EnVCRuleGroup group, IList<EnVCRuleGroupMember> values);
    }

    /// <summary>
    /// The open solution's base data by id (TryGet* give null when absent).
    /// </summary>
    public interface IDataProviderBaseData
    {
        EnVCGrade TryGetGrade(long id);
        EnVCSquad TryGetSquad(long id);
        EnVCCourse TryGetCourse(long id);
        EnVCTeacher TryGetTeacher(long id);
        EnVCClassroom TryGetClassroom(long id);

        IEnumerable<EnVCGrade> EachGrade();
        IEnumerable<EnVCCourse> EachCourse();

        IList<EnVCGrade> ListGrade();
        IList<EnVCSquad> ListSquad();
        IList<EnVCCourse> ListCourse();
        IList<EnVCTeacher> ListTeacher();
        IList<EnVCClassroom> ListClassroom();
    }

    /// <summary>
    /// The open solution's class lessons and lesson acts.
    /// </summary>
    public interface IDataProviderLesson
    {
        EnVCSquadLesson TryGetSquadLesson(long squadLessonId);

        IList<EnVCSquadLesson> ListSquadLesson();

        IList<EnVCLessonAct> ListLessonAct();
    }

    /// <summary>
    /// The open solution's stored rule values.
    /// </summary>
    public interface IDataProviderRuleValue
    {
        IList<VcTimeValue<AbsRule>> GetEntityRules(ISlnEntity entity);

        IList<EnVCRuleValue> ListRuleValue();
    }

    /// <summary>
    /// The open solution's rule groups and their members.
    /// </summary>
    public interface IDataProviderRuleGroup
    {
        IList<EnVCRuleGroup> ListRuleGroup();

        IList<EnVCRuleGroupMember> ListRuleGroupMember();
    }

    /// <summary>
    /// The scheduling engine of an open solution: it holds the acts, places them and keeps what
    /// changed until it is saved or cancelled.
    /// </summary>
    public interface ISlnDsnEngine
    {
        bool IsModified { get; }

        KeyText<WSAdapterResultKind> Save();

        /// <summary>
        /// Drops the unsaved changes.
        /// </summary>
        void Cancel();

        /// <summary>
        /// The groups of the timetable list (classes by grade, teachers, courses, classrooms).
        /// </summary>
        IList<IViewEntity> ListGroup();

        IList<IViewEntity> ListMember(IViewEntity group);

        VcFailLsnActContainer GetFailedActList();

        VcTeacherFailActContainer GetTeacherFailActList();

        IList<EnVCLessonActEgn> GetModifiedActs();

        /// <summary>
        /// All acts of the class, teacher, course or classroom, placed or not.
        /// </summary>
        IList<EnVCLessonActEgn> GetEntitySchedule(ISlnEntity entity);

        /// <summary>
        /// The placed acts, locked or not, that the lock manager works on.
        /// </summary>
        IList<EnVCLessonActEgn> GetLockedActs();

        KeyText<bool> LockActs(IList<EnVCLessonActEgn> acts);

        KeyText<bool> UnLockActs(IList<EnVCLessonActEgn> acts);

        /// <summary>
        /// Places the class's pending acts, then calls notify.
        /// </summary>
        void ScheduleFailActs(EnVCSquad squad, VoidEvent notify);

        /// <summary>
        /// Schedules the solution's acts by kind; Key is true when none is left failed.
        /// </summary>
        KeyText<bool> Schedule(ScheduleKind kind);

        KeyText<bool> MoveAct(EnVCLessonActEgn act, VcTime time);

        KeyText<bool> ExchangeActs(EnVCLessonActEgn act1, EnVCLessonActEgn act2);

        KeyText<bool> RemoveActFromSchedule(EnVCLessonActEgn act);

        IList<VcLsnActRuleSourceItem> GetActRuleSources(EnVCLessonActEgn act, VcTime time);

        IList<VcLsnActClashSourceItem> GetActClashSources(EnVCLessonActEgn act, VcTime time);
    }
}
