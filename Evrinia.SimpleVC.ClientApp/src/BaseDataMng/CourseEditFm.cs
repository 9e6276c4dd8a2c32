/*
 * Course edit form built on BaseDataEditFm. It adds name, short name and order inputs, turns them
 * into a course with GetValue and fills them back with ShowValue. The existence check, add and
 * modify are forwarded to CourseMng.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using System.Windows.Forms;
    using TorsaRen.Extend;
    using Evrinia.SimpleVC.Model;

    public class CourseEditFm : BaseDataEditFm<EnVCCourse>
    {
        private readonly TextBox ShortNameTb = new TextBox { Name = "ShortNameTb" };

        public CourseEditFm() : base("课程编辑")
        {
            this.AddInput("名称：", this.NameTb);
            this.AddInput("简称：", this.ShortNameTb);
            this.AddInput("次序：", this.SequenceTb);
        }

        protected override EnVCCourse GetValue()
        {
            // AutoId comes from the base's ValueAutoId, and SolutionId from the solution current
            // at the time of the call; names are trimmed, while the order text is passed as typed.
            return new EnVCCourse
            {
                AutoId = this.ValueAutoId,
                SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                Name = this.NameTb.Text.Trim(),
                ShortName = this.ShortNameTb.Text.Trim(),
                Sequence = this.SequenceTb.Text
            };
        }

        protected override void ShowValue(EnVCCourse value)
        {
            this.NameTb.Text = value.Name;
            this.ShortNameTb.Text = value.ShortName;
            this.SequenceTb.Text = value.Sequence;
        }

        protected override bool IsExist(EnVCCourse value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.IsExist(value); }

        protected override KeyText<EnVCCourse> Add(EnVCCourse value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Add(value); }

        protected override KeyText<bool> Modify(EnVCCourse value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Modify(value); }
    }
}
