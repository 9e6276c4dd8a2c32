/*
 * Value converts between this row and EnVCTeacher, copying name, main course and order in each
 * direction.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using TorsaRen.ExcelImportExport;
    using Evrinia.SimpleVC.Model;

    /// <summary>
    /// One row of the teacher sheet; the main course is the course's name as entered.
    /// </summary>
    [ExcelSheet(Name="教师")]
    public class EtpTeacher
    {
        [ExcelColumn(Title="教师姓名")]
        public string Name { get; set; }

        [ExcelColumn(Title="主授课程")]
        public string MainCourse { get; set; }

        [ExcelColumn(Title="次序")]
        public string Sequence { get; set; }

        public EnVCTeacher Value
        {
            get
            {
                // Each read returns a new teacher with no ids set; MainCourse stays plain text and
                // is not matched to a course here.
                return new EnVCTeacher { Name = this.Name, MainCourse = this.MainCourse, Sequence = this.Sequence };
            }
            set
            {
                // Assigning null clears all three columns.
                this.Name = value == null ? null : value.Name;
                this.MainCourse = value == null ? null : value.MainCourse;
                this.Sequence = value == null ? null : value.Sequence;
            }
        }
    }
}
