using System;
using System.Collections.Generic;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// The weekly lessons of a course in every class of a grade; the server derives the classes'
    /// lessons from it.
    /// </summary>
    [Serializable]
    public class EnVCGradeLesson : ISlnEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        public long GradeId { get; set; }

        public long CourseId { get; set; }

        public int LessonActCount { get; set; }

        public int DblLessonActCount { get; set; }
    }

    /// <summary>
    /// The lessons of one class lesson per week: a grade lesson's share (GradeLessonId set) or a
    /// special lesson (GradeLessonId 0) that may join up to 6 classes, 4 teachers and 4 rooms. A
    /// CourseId of 0 is self-study. Slots are filled from 1 on; 0 means empty.
    /// </summary>
    [Serializable]
    public class EnVCSquadLesson : ISlnEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        public long GradeLessonId { get; set; }

        public LessonKind LessonKind { get; set; }

        public long CourseId { get; set; }

        public int LessonActCount { get; set; }

        public int DblLessonActCount { get; set; }

        public string Remark { get; set; }

        public long Squad1Id { get; set; }
        public long Squad2Id { get; set; }
        public long Squad3Id { get; set; }
        public long Squad4Id { get; set; }
        public long Squad5Id { get; set; }
        public long Squad6Id { get; set; }

        public long Teacher1Id { get; set; }
        public long Teacher2Id { get; set; }
        public long Teacher3Id { get; set; }
        public long Teacher4Id { get; set; }

        public long Classroom1Id { get; set; }
        public long Classroom2Id { get; set; }
        public long Classroom3Id { get; set; }
        public long Classroom4Id { get; set; }

        private static IEnumerable<long> EachId(params long[] ids)
        {
            foreach (long id in ids) if (id > 0) yield return id;
        }

        public IEnumerable<long> EachSquadId() { return EachId(Squad1Id, Squad2Id, Squad3Id, Squad4Id, Squad5Id, Squad6Id); }

        public IEnumerable<long> EachTeacherId() { return EachId(Teacher1Id, Teacher2Id, Teacher3Id, Teacher4Id); }

        public IEnumerable<long> EachClassroomId() { return EachId(Classroom1Id, Classroom2Id, Classroom3Id, Classroom4Id); }

        public int SquadCount { get { return new List<long>(EachSquadId()).Count; } }

        public int TeacherCount { get { return new List<long>(EachTeacherId()).Count; } }

        public int ClassroomCount { get { return new List<long>(EachClassroomId()).Count; } }

        public EnVCSquadLesson Clone() { return (EnVCSquadLesson)MemberwiseClone(); }
    }

    /// <summary>
    /// A lesson act fixed for all classes of a grade; TimeValue 0 means not placed yet.
    /// </summary>
    [Serializable]
    public class EnVCGradeFixedLsnAct : ISlnEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        public long GradeLessonId { get; set; }

        public bool IsDblLessonAct { get; set; }

        public int TimeValue { get; set; }

        public VcTime Time { get { return new VcTime(TimeValue); } }

        public EnVCGradeFixedLsnAct Clone() { return (EnVCGradeFixedLsnAct)MemberwiseClone(); }
    }

    /// <summary>
    /// One weekly lesson (a double lesson takes the period after Time too) of a class lesson: its
    /// time and whether it is placed, fixed or locked.
    /// </summary>
    [Serializable]
    public class EnVCLessonAct : ISlnEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        public long SquadLessonId { get; set; }

        public bool IsDblLessonAct { get; set; }

        public int TimeValue { get; set; }

        public VcTime Time { get { return new VcTime(TimeValue); } }

        public bool IsInSchedule { get; set; }

        public bool IsFixed { get; set; }

        public bool IsLocked { get; set; }
    }

    /// <summary>
    /// A lesson act as the engine holds it, with its class lesson.
    /// </summary>
    [Serializable]
    public class EnVCLessonActEgn : EnVCLessonAct
    {
        public EnVCLessonActEgn() { }

        public EnVCLessonActEgn(EnVCLessonAct value)
        {
            AutoId = value.AutoId;
            SolutionId = value.SolutionId;
            SquadLessonId = value.SquadLessonId;
            IsDblLessonAct = value.IsDblLessonAct;
            TimeValue = value.TimeValue;
            IsInSchedule = value.IsInSchedule;
            IsFixed = value.IsFixed;
            IsLocked = value.IsLocked;
        }

        public EnVCSquadLesson SquadLesson { get; set; }
    }

    /// <summary>
    /// A relation of two entities by id, e.g. a class (EntityId) and its head teacher (RelationId,
    /// 0 for none).
    /// </summary>
    [Serializable]
    public class VcEntityRelation
    {
        public long EntityId { get; set; }

        public long RelationId { get; set; }
    }

    /// <summary>
    /// A class with its head teacher (null for none).
    /// </summary>
    public class VcSquadHeadTch
    {
        public EnVCSquad Squad { get; set; }

        public EnVCTeacher Teacher { get; set; }
    }

    /// <summary>
    /// The lesson counts of one class.
    /// </summary>
    public class VcSqdLsnCountItem
    {
        public string GradeName { get; set; }
        public string SquadName { get; set; }
        public string SquadShortName { get; set; }
        public string SquadSequence { get; set; }
        public int NormalLessonCount { get; set; }
        public int SelfStudyLessonCount { get; set; }
    }

    /// <summary>
    /// The lesson counts of one teacher.
    /// </summary>
    public class VcTchLsnCountItem
    {
        public string TeacherMainCourse { get; set; }
        public string TeacherName { get; set; }
        public string TeacherSequence { get; set; }
        public int NormalLessonCount { get; set; }
        public int SelfStudyLessonCount { get; set; }
    }
}
