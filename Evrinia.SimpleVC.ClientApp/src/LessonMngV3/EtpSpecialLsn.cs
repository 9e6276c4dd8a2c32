/*
 * Holds one row of a special lesson arrangement, readable from an Excel sheet and shown in a grid.
 * Properties tagged ExcelColumn carry the sheet's column titles: lesson kind, course, lesson and
 * double-lesson counts, up to six squad names, four teachers and four classrooms, all as flat
 * fields. The grid shows Order plus the computed IsEnabledText and the Changing column, the last
 * two under BizSceneId 1. Clone gives a shallow copy of the row.
 */
using TorsaRen.Framework;
using TorsaRen.ExcelImportExport;
using TorsaRen.Framework.GridBind;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// IsEnabled, Order, Value and Changing have no ExcelColumn title, so they are not part of the
    /// sheet's column mapping. IsEnabledText is derived from IsEnabled on each read: true gives an
    /// empty string, and false gives the "无效" text, so the check result column is blank for enabled
    /// rows.
    /// </summary>
    [ExcelSheet(Name = "特殊课务安排")]
    public class EtpSpecialLsn
    {
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// 次序
        /// </summary>
        [GridBindColumn(Title = "次序")]
        public int Order { get; set; }

        /// <summary>
        /// 检查结果
        /// </summary>
        [GridBindBizScene(Title = "检查结果", BizSceneId = 1)]
        public string IsEnabledText { get { return IsEnabled ? "" : "无效"; } }

        /// <summary>
        /// Has neither an Excel nor a grid attribute, so it is held only in code alongside the
        /// row's text fields, and nothing in this class keeps it in step with them.
        /// </summary>
        public EnVCSquadLesson Value { get; set; }

        /// <summary>
        /// 操作
        /// </summary>
        [GridBindBizScene(Title = "操作", BizSceneId =1)]
        public string Changing { get; set; }

        /// <summary>
        /// 课务类型
        /// </summary>
        [ExcelColumn(Title = "课务类型(正课/辅导课)")]
        public string LessonKind { get; set; }

        /// <summary>
        /// 课程
        /// </summary>
        [ExcelColumn(Title = "课程")]
        public string CourseName { get; set; }

        /// <summary>
        /// 课节数
        /// </summary>
        [ExcelColumn(Title = "课节数")]
        public int LessonActCount { get; set; }

        /// <summary>
        /// 连堂次数
        /// </summary>
        [ExcelColumn(Title = "连堂次数")]
        public int DblLessonActCount { get; set; }

        /// <summary>
        /// 班级1全称
        /// </summary>
        [ExcelColumn(Title = "班级1全称")]
        public string Squad1Name { get; set; }

        /// <summary>
        /// 班级2全称
        /// </summary>
        [ExcelColumn(Title = "班级2全称")]
        public string Squad2Name { get; set; }

        /// <summary>
        /// 班级3全称
        /// </summary>
        [ExcelColumn(Title = "班级3全称")]
        public string Squad3Name { get; set; }

        /// <summary>
        /// 班级4全称
        /// </summary>
        [ExcelColumn(Title = "班级4全称")]
        public string Squad4Name { get; set; }

        /// <summary>
        /// 班级5全称
        /// </summary>
        [ExcelColumn(Title = "班级5全称")]
        public string Squad5Name { get; set; }

        /// <summary>
        /// 班级6全称
        /// </summary>
        [ExcelColumn(Title = "班级6全称")]
        public string Squad6Name { get; set; }

        /// <summary>
        /// 教师1
        /// </summary>
        [ExcelColumn(Title = "教师1")]
        public string Teacher1Name { get; set; }

        /// <summary>
        /// 教师2
        /// </summary>
        [ExcelColumn(Title = "教师2")]
        public string Teacher2Name { get; set; }

        /// <summary>
        /// 教师3
        /// </summary>
        [ExcelColumn(Title = "教师3")]
        public string Teacher3Name { get; set; }

        /// <summary>
        /// 教师4
        /// </summary>
        [ExcelColumn(Title = "教师4")]
        public string Teacher4Name { get; set; }

        /// <summary>
        /// 场地1
        /// </summary>
        [ExcelColumn(Title = "场地1")]
        public string Classroom1Name { get; set; }

        /// <summary>
        /// 场地2
        /// </summary>
        [ExcelColumn(Title = "场地2")]
        public string Classroom2Name { get; set; }

        /// <summary>
        /// 场地3
        /// </summary>
        [ExcelColumn(Title = "场地3")]
        public string Classroom3Name { get; set; }

        /// <summary>
        /// 场地4
        /// </summary>
        [ExcelColumn(Title = "场地4")]
        public string Classroom4Name { get; set; }

        

        /// <summary>
        /// MemberwiseClone copies every field, so the ints, bools and strings are independent, but
        /// the copy shares the same Value object. Changing members of Value through the clone also
        /// changes them for the original, while assigning a new Value to the clone does not.
        /// </summary>
        public EtpSpecialLsn Clone() { return this.MemberwiseClone() as EtpSpecialLsn; }
    }
}
