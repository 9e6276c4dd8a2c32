/*
 * Holds one row of grade, class, head teacher, course, lesson count and teacher data for a bound
 * grid. Properties marked with GridBindColumn supply titled columns, while the id properties stay
 * unmarked and travel with the row. Clone gives an independent copy.
 */
using TorsaRen.Framework.GridBind;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class ViewGradeLesson_ImportExportAptTcher
    {
        public bool IsEnabled
        {
            get; set;
        }
        [GridBindColumn( Title= "次序" )]
        public int Order { get; set; }
        [GridBindColumn(Title = "检查结果")]
        public string IsEnabledText { get { return IsEnabled ? "" : "无效"; } }
        [GridBindColumn(Title = "操作" )]
        public string Changing { get; set; }
        
        [GridBindColumn(Title = "年级")]
        public string GradeName { get; set; }
        [GridBindColumn(Title = "年级次序")]
        public string GradeSequence { get; set; }

        [GridBindColumn(Title = "班级全称")]
        public string SquadName { get; set; }
        [GridBindColumn(Title = "班级次序")]
        public string SquadSequence { get; set; }
        public long SquadId { get; set; }
        [GridBindColumn(Title = "班主任")]
        public string SquadHeadTeacher { get; set; }
        public long SquadHeadTeacherId { get; set; }
        [GridBindColumn(Title = "课程")]
        public string CourseName { get; set; }
        public long CourseId { get; set; }
        [GridBindColumn(Title = "课节数")]
        public int LessonActCount { get; set; }
        [GridBindColumn(Title = "教师")]
        public string TeacherName { get; set; }
        public long TeacherId { get; set; }
        public ViewGradeLesson_ImportExportAptTcher Clone()
        {
            // MemberwiseClone copies each property, and all are strings, ints, longs or bool, so
            // the copy shares nothing mutable with the original.
            return this.MemberwiseClone() as ViewGradeLesson_ImportExportAptTcher;
        }
    }
}
