/*
 * Teacher edit form built on BaseDataEditFm, with name, main course and order inputs. The course
 * box is filled with the solution's course names at construction. GetValue and ShowValue move the
 * three values between the inputs and a teacher, and the existence check, add and modify go to
 * TeacherMng.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using System.Windows.Forms;
    using TorsaRen.Extend;
    using Evrinia.SimpleVC.Model;

    public class TeacherEditFm : BaseDataEditFm<EnVCTeacher>
    {
        /// <summary>
        /// The solution's courses to pick from; another name may be typed, as the teacher keeps text.
        /// </summary>
        private readonly ComboBox MainCourseCb = new ComboBox { Name = "MainCourseCb" };

        public TeacherEditFm() : base("教师编辑")
        {
            // Only names are listed, since MainCourse holds a course name rather than an id.
            foreach (EnVCCourse course in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.ListCourse())
                this.MainCourseCb.Items.Add(course.Name);
            this.AddInput("姓名：", this.NameTb);
            this.AddInput("主授课程：", this.MainCourseCb);
            this.AddInput("次序：", this.SequenceTb);
        }

        protected override EnVCTeacher GetValue()
        {
            return new EnVCTeacher
            {
                AutoId = this.ValueAutoId,
                SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                Name = this.NameTb.Text.Trim(),
                MainCourse = this.MainCourseCb.Text.Trim(),
                Sequence = this.SequenceTb.Text
            };
        }

        protected override void ShowValue(EnVCTeacher value)
        {
            this.NameTb.Text = value.Name;
            // Setting Text shows the stored name even when it is not in the list, because the box
            // uses the default editable drop-down style.
            this.MainCourseCb.Text = value.MainCourse;
            this.SequenceTb.Text = value.Sequence;
        }

        protected override bool IsExist(EnVCTeacher value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.IsExist(value); }

        protected override KeyText<EnVCTeacher> Add(EnVCTeacher value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Add(value); }

        protected override KeyText<bool> Modify(EnVCTeacher value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Modify(value); }
    }
}
