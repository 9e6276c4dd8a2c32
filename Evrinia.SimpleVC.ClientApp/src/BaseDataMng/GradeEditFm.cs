/*
 * Grade edit form built on BaseDataEditFm, with only name and order inputs. GetValue and ShowValue
 * move those two values between the inputs and a grade, and the existence check, add and modify go
 * to GradeMng.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using TorsaRen.Extend;
    using Evrinia.SimpleVC.Model;

    public class GradeEditFm : BaseDataEditFm<EnVCGrade>
    {
        public GradeEditFm() : base("年级编辑")
        {
            this.AddInput("名称：", this.NameTb);
            this.AddInput("次序：", this.SequenceTb);
        }

        protected override EnVCGrade GetValue()
        {
            // AutoId is the base's ValueAutoId and SolutionId is the current solution's; the name
            // is trimmed, and the order is kept as typed.
            return new EnVCGrade
            {
                AutoId = this.ValueAutoId,
                SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                Name = this.NameTb.Text.Trim(),
                Sequence = this.SequenceTb.Text
            };
        }

        protected override void ShowValue(EnVCGrade value)
        {
            this.NameTb.Text = value.Name;
            this.SequenceTb.Text = value.Sequence;
        }

        protected override bool IsExist(EnVCGrade value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.IsExist(value); }

        protected override KeyText<EnVCGrade> Add(EnVCGrade value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.Add(value); }

        protected override KeyText<bool> Modify(EnVCGrade value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.Modify(value); }
    }
}
