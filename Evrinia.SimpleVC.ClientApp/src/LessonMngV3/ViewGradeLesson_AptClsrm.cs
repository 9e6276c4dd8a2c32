using TorsaRen.Framework.GridBind;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// A class lesson in the room appointment grid: ClassroomId is the room chosen, while Value
    /// still holds the stored one until Save.
    /// </summary>
    public class ViewGradeLesson_AptClsrm
    {
        public EnVCSquadLesson Value { get; set; }

        public long GradeId { get; set; }

        /// <summary>
        /// The sort key: grade, class and course sequence.
        /// </summary>
        public string Sequence { get; set; }

        [GridBindColumn(Title = "年级")]
        public string GradeName { get; set; }

        [GridBindColumn(Title = "班级名称")]
        public string SquadName { get; set; }

        [GridBindColumn(Title = "班级简称")]
        public string SquadShortName { get; set; }

        [GridBindColumn(Title = "课程名称")]
        public string CourseName { get; set; }

        [GridBindColumn(Title = "课程简称")]
        public string CourseShortName { get; set; }

        public long ClassroomId { get; set; }

        [GridBindColumn(Title = "场地")]
        public string ClassroomName { get; set; }
    }
}
