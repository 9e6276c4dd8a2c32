using System;
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// The strength of a time rule: negative values keep lessons away from the time (Forbid never
    /// allows it), positive values draw them to it, 0 is no rule.
    /// </summary>
    public enum AbsRule
    {
        [Description("禁止")]
        Forbid = -3,

        [Description("尽量不排")]
        Avoid = -2,

        [Description("不宜")]
        Unfit = -1,

        [Description("无规则")]
        Common = 0,

        [Description("无规则")]
        NotAbs = 0,

        [Description("适宜")]
        Fit = 1,

        [Description("优先")]
        Prefer = 2,

        [Description("最优先")]
        Best = 3
    }

    /// <summary>
    /// The kinds of clash of a lesson act with another.
    /// </summary>
    public enum ClashKind
    {
        [Description("班级冲突")]
        SquadClash,

        [Description("教师冲突")]
        TeacherClash,

        [Description("场地冲突")]
        ClassroomClash
    }

    /// <summary>
    /// Stands as the rule entity of a double lesson that starts at a time not allowed for it.
    /// </summary>
    public class DblLsnStartTimeError
    {
    }

    /// <summary>
    /// Texts of the entities that rules belong to.
    /// </summary>
    public static class AbsRuleCommon
    {
        /// <summary>
        /// The kind of the entity a rule comes from, e.g. "班级" for a class.
        /// </summary>
        public static string GetAbsRuleEntityTypeName(object ruleEntity)
        {
            if (ruleEntity is EnVCGrade) return "年级";
            if (ruleEntity is EnVCSquad) return "班级";
            if (ruleEntity is EnVCCourse) return "课程";
            if (ruleEntity is EnVCTeacher) return "教师";
            if (ruleEntity is EnVCClassroom) return "场地";
            if (ruleEntity is EnVCRuleGroup) return "分组";
            if (ruleEntity is EnVCGradeLesson) return "年级课务";
            if (ruleEntity is EnVCSquadLesson) return "课务";
            if (ruleEntity is LessonKind) return "课务类型";
            if (ruleEntity is DblLsnStartTimeError) return "连堂";
            return string.Empty;
        }
    }

    /// <summary>
    /// A group of entities of one kind (EntityTypeName: EnVCSquad, EnVCCourse, EnVCTeacher,
    /// EnVCClassroom or EnVCSquadLesson) that shares time rules.
    /// </summary>
    [Serializable]
    public class EnVCRuleGroup : ISlnEntity
    {
        public long AutoId { get; set; }

        public long SolutionId { get; set; }

        public string Name { get; set; }

        public string Sequence { get; set; }

        public string EntityTypeName { get; set; }
    }

    [Serializable]
    public class EnVCRuleGroupMember
    {
        public long SolutionId { get; set; }

        public long RuleGroupId { get; set; }

        public long MemberId { get; set; }

        public string MemberTypeName { get; set; }
    }

    /// <summary>
    /// One stored rule value: of an entity (Kind Rule, by type name and id), of a lesson kind, or an
    /// allowed start time of double lessons.
    /// </summary>
    [Serializable]
    public class EnVCRuleValue
    {
        public RuleValueItemKind Kind { get; set; }

        public string EntityTypeName { get; set; }

        public long EntityId { get; set; }

        public int TimeValue { get; set; }

        public AbsRule Value { get; set; }
    }

    /// <summary>
    /// A rule that applies to a lesson act at a time, and where it comes from.
    /// </summary>
    public class VcLsnActRuleSourceItem
    {
        public string Sequence { get; set; }

        public object RuleEntity { get; set; }

        public AbsRule Rule { get; set; }
    }
}
