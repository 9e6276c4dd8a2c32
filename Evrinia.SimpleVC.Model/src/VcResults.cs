using System;
using System.Collections.Generic;
using Evrinia.K12EM.Model;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// The lesson acts that are not well placed, by cause.
    /// </summary>
    public class VcFailLsnActContainer
    {
        public IList<EnVCLessonActEgn> TchClashActList { get; } = new List<EnVCLessonActEgn>();

        public IList<EnVCLessonActEgn> ClsrmClashActList { get; } = new List<EnVCLessonActEgn>();

        public IList<EnVCLessonActEgn> EstopActList { get; } = new List<EnVCLessonActEgn>();

        public IList<EnVCLessonActEgn> TimeIsVoidActList { get; } = new List<EnVCLessonActEgn>();

        public IList<EnVCLessonActEgn> DblLsnStartTimeVoidActList { get; } = new List<EnVCLessonActEgn>();

        public int FailedActCount
        {
            get { return TchClashActList.Count + ClsrmClashActList.Count + EstopActList.Count + TimeIsVoidActList.Count + DblLsnStartTimeVoidActList.Count; }
        }
    }

    /// <summary>
    /// The lesson acts that burden teachers: parallel classes out of step, too many periods in a row.
    /// </summary>
    public class VcTeacherFailActContainer
    {
        public IList<EnVCLessonActEgn> MarchFailActList { get; } = new List<EnVCLessonActEgn>();

        public IList<EnVCLessonActEgn> TchTireActList { get; } = new List<EnVCLessonActEgn>();
    }

    /// <summary>
    /// The logged-in user.
    /// </summary>
    public class EnUserAndCurrentSln
    {
        public EnEMUser User { get; set; }
    }

    /// <summary>
    /// What the client works on: nothing yet, designing solutions or running a timetable.
    /// </summary>
    public enum ClientBizLogicMode
    {
        None = 0,
        SolutionDesign,
        SolutionExec
    }

    /// <summary>
    /// A solution's timetable as published: the solution, its base data, class lessons, acts and head
    /// teachers.
    /// </summary>
    [Serializable]
    public class DataContainerSln_Publish
    {
        public EnVCSolution Solution { get; set; }
        public List<EnVCGrade> Grades { get; set; } = new List<EnVCGrade>();
        public List<EnVCSquad> Squads { get; set; } = new List<EnVCSquad>();
        public List<EnVCCourse> Courses { get; set; } = new List<EnVCCourse>();
        public List<EnVCTeacher> Teachers { get; set; } = new List<EnVCTeacher>();
        public List<EnVCClassroom> Classrooms { get; set; } = new List<EnVCClassroom>();
        public List<EnVCSquadLesson> SquadLessons { get; set; } = new List<EnVCSquadLesson>();
        public List<EnVCLessonAct> LessonActs { get; set; } = new List<EnVCLessonAct>();
        public List<VcEntityRelation> HeadTeachers { get; set; } = new List<VcEntityRelation>();
    }

    /// <summary>
    /// All data of one solution, as the server's DataPacketSvc hands it to the client.
    /// </summary>
    [Serializable]
    public class DataContainerSln : DataContainerSln_Publish
    {
        public List<EnVCGradeLesson> GradeLessons { get; set; } = new List<EnVCGradeLesson>();
        public List<EnVCGradeFixedLsnAct> GradeFixedLsnActs { get; set; } = new List<EnVCGradeFixedLsnAct>();
        public List<EnVCRuleGroup> RuleGroups { get; set; } = new List<EnVCRuleGroup>();
        public List<EnVCRuleGroupMember> RuleGroupMembers { get; set; } = new List<EnVCRuleGroupMember>();
        public List<EnVCRuleValue> RuleValues { get; set; } = new List<EnVCRuleValue>();
    }
}
