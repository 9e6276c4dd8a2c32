/*
 * Row type for an Excel sheet of per-teacher lesson counts, with teacher identity plus normal and
 * self-study lesson counts. Each property maps to one titled column. The second constructor fills
 * a row from a VcTchLsnCountItem through ExClone.CopyProperty.
 */
using TorsaRen.ExcelImportExport;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    [ExcelSheet(Name = "教师课时统计")]
    public class EtpTchLsnCountItem
    {
        public EtpTchLsnCountItem()
        {
        }

        public EtpTchLsnCountItem(VcTchLsnCountItem value)
        {
            ExClone.CopyProperty(value, this);
        }

        [ExcelColumn(Title = "主授课程")]
        public string TeacherMainCourse { get; set; }

        [ExcelColumn(Title = "教师名称")]
        public string TeacherName { get; set; }

        [ExcelColumn(Title = "教师次序")]
        public string TeacherSequence { get; set; }

        [ExcelColumn(Title = "正课课节")]
        public int NormalLessonCount { get; set; }

        [ExcelColumn(Title = "辅导课课节")]
        public int SelfStudyLessonCount { get; set; }
    }
}
