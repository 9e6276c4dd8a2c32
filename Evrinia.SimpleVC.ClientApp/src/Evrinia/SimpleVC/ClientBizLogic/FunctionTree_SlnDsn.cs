/*
 * Gives each solution-design function an integer code and builds a tree of them from the ConstNode
 * attributes on nested classes. The outer class is the root, each nested class is a group, and
 * each constant is one function in its group. GetDescription reads the Text of any code back from
 * that tree. A group's codes start at its Sequence times 1000, so 2005 sits in the group with
 * Sequence 2, and System's codes run from 10001.
 */
using TorsaRen.Framework;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    /// <summary>
    /// The functions of solution design, by code. Scene 1 is "no solution open", scene 2 "a solution
    /// open"; a group without scenes of its own takes the root's, which needs an open solution.
    /// </summary>
    [ConstNode(Text = "功能列表", EnabledBizScene = new int[] { 2 })]
    public class FunctionTree_SlnDsn
    {
        // Looks up the tree node for tcode in the tree built from this class's attributes and
        // returns its Text. tcode is meant to be one of the constants declared below.
        public static string GetDescription(int tcode)
        {
            return ConstTree<FunctionTree_SlnDsn>.GetTreeNode(tcode).Text;
        }

        // Sequence orders the groups. This group sets no EnabledBizScene, so it takes the root's
        // scene 2 and needs an open solution.
        [ConstNode(Text = "排课方案", Sequence = 1)]
        public class Solution
        {
            /// <summary>
            /// These first two entries list scene 1 as well as scene 2, so a user can create or
            /// open a solution when none is open.
            /// </summary>
            [ConstNode(Text = "新建排课方案", EnabledBizScene = new int[] { 1, 2 })]
            public const int NewSolution = 1001;
            [ConstNode(Text = "打开排课方案", EnabledBizScene = new int[] { 1, 2 })]
            public const int OpenSolution = 1002;
            /// <summary>
            /// Save-as and properties set no scenes, so they stay tied to an open solution.
            /// </summary>
            [ConstNode(Text = "当前方案另存为")]
            public const int SaveAsSolution = 1003;
            [ConstNode(Text = "排课方案属性")]
            public const int SolutionProperty = 1004;
        }

        // Base-data codes run 2001 to 2007, one per entity kind plus export and import.
        [ConstNode(Text = "基础数据", Sequence = 2)]
        public class BaseData
        {
            [ConstNode(Text = "年级管理")]
            public const int GradeMng = 2001;
            [ConstNode(Text = "班级管理")]
            public const int SquadMng = 2002;
            [ConstNode(Text = "课程管理")]
            public const int CourseMng = 2003;
            [ConstNode(Text = "教师管理")]
            public const int TeacherMng = 2004;
            [ConstNode(Text = "场地管理")]
            public const int ClassroomMng = 2005;
            [ConstNode(Text = "基础数据导出")]
            public const int BaseDataExport = 2006;
            [ConstNode(Text = "基础数据导入")]
            public const int BaseDataImport = 2007;
        }

        [ConstNode(Text = "课务安排", Sequence = 3)]
        public class Lesson
        {
            /// <summary>
            /// Within this group the hundreds digit splits related functions: 30xx is head
            /// teachers, 31xx grade lessons with their export and import, and 32xx special lessons.
            /// </summary>
            [ConstNode(Text = "班主任安排")]
            public const int HeadTeacher = 3001;
            [ConstNode(Text = "年级课务安排")]
            public const int GradeLesson = 3101;
            [ConstNode(Text = "年级固定课")]
            public const int GradeFixedLesson = 3102;
            [ConstNode(Text = "安排教师")]
            public const int AppointTeacher = 3103;
            [ConstNode(Text = "安排场地")]
            public const int AppointClassroom = 3104;
            [ConstNode(Text = "年级课务导出")]
            public const int GradeLessonExport = 3105;
            [ConstNode(Text = "年级课务导入")]
            public const int GradeLessonImport = 3106;
            [ConstNode(Text = "特殊课务安排")]
            public const int SpecialLesson = 3201;
            [ConstNode(Text = "特殊课务导出")]
            public const int SpecialLessonExport = 3202;
            [ConstNode(Text = "特殊课务导入")]
            public const int SpecialLessonImport = 3203;
        }

        [ConstNode(Text = "规则与策略", Sequence = 5)]
        public class Rule
        {
            /// <summary>
            /// 5001 stands alone; 51xx are the lesson-kind, base-data and special-lesson rules and
            /// groups.
            /// </summary>
            [ConstNode(Text = "连堂课开始时间")]
            public const int DblLessonStartTime = 5001;
            [ConstNode(Text = "课务类型规则")]
            public const int LessonKindRule = 5101;
            [ConstNode(Text = "基础数据规则")]
            public const int BaseDataRule = 5102;
            [ConstNode(Text = "基础数据分组及规则")]
            public const int BaseDataGroup = 5103;
            [ConstNode(Text = "年级课务规则")]
            public const int GradeLessonRule = 5104;
            [ConstNode(Text = "特殊课务规则")]
            public const int SpecialLessonRule = 5105;
            [ConstNode(Text = "特殊课务分组及规则")]
            public const int SpecialLessonGroup = 5106;
        }

        [ConstNode(Text = "排课", Sequence = 6)]
        public class Schedule
        {
            /// <summary>
            /// The two scheduling codes are 6001 and 6003.
            /// </summary>
            [ConstNode(Text = "自动排课")]
            public const int AutoSchedule = 6001;
            [ConstNode(Text = "锁定课管理")]
            public const int LockActMng = 6003;
        }

        [ConstNode(Text = "课表输出", Sequence = 7)]
        public class Output
        {
            /// <summary>
            /// 70xx are printing and file or web output; 71xx are lesson-count statistics.
            /// </summary>
            [ConstNode(Text = "打印班级课表")]
            public const int PrintSquad = 7001;
            [ConstNode(Text = "打印教师课表")]
            public const int PrintTeacher = 7002;
            [ConstNode(Text = "导出为Excel文件")]
            public const int ExportExcel = 7003;
            [ConstNode(Text = "使用模版输出班级课表")]
            public const int WordSquad = 7004;
            [ConstNode(Text = "使用模版输出教师课表")]
            public const int WordTeacher = 7005;
            [ConstNode(Text = "课表网上发布")]
            public const int WebPublish = 7009;
            [ConstNode(Text = "教师课时统计")]
            public const int TeacherLessonCount = 7101;
            [ConstNode(Text = "班级课时统计")]
            public const int SquadLessonCount = 7102;
        }

        // This group lists both scenes itself instead of taking the root's scene 2.
        [ConstNode(Text = "系统与设置", Sequence = 10, EnabledBizScene = new int[] { 1, 2 })]
        public class System
        {
            // Group Sequence 10 gives five-digit codes starting at 10001.
            [ConstNode(Text = "查看注册信息")]
            public const int UserInfo = 10001;
            [ConstNode(Text = "修改注册信息")]
            public const int ModifyUserInfo = 10002;
            [ConstNode(Text = "修改口令")]
            public const int ModifyPassword = 10003;
            [ConstNode(Text = "显示与操作习惯配置")]
            public const int ViewConfig = 10004;
            [ConstNode(Text = "配色")]
            public const int ColorConfig = 10005;
        }
    }
}
