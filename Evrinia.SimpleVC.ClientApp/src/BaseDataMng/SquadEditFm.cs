/*
 * Class edit form built on BaseDataEditFm that works with EnVCSquadView, with a grade box placed
 * ahead of the name, short name and order inputs. The grades are loaded once, in the constructor.
 * GetValue writes the chosen grade's id into GradeId, and ShowValue uses that id to reselect the
 * grade. Add wraps the EnVCSquad that SquadMng returns into a view.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using System.Windows.Forms;
    using TorsaRen.Extend;
    using Evrinia.SimpleVC.Drawing;
    using Evrinia.SimpleVC.Model;

    /// <summary>
    /// A class with its grade, which must be chosen.
    /// </summary>
    public class SquadEditFm : BaseDataEditFm<EnVCSquadView>
    {
        /// <summary>
        /// DropDownList allows only the listed grades to be chosen, and DisplayMember shows each
        /// grade by its name.
        /// </summary>
        private readonly ComboBox GradeCb = new ComboBox { Name = "GradeCb", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly TextBox ShortNameTb = new TextBox { Name = "ShortNameTb" };

        public SquadEditFm() : base("班级编辑")
        {
            foreach (EnVCGrade grade in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.ListGrade())
                this.GradeCb.Items.Add(grade);
            // A new grade choice reruns SetControlEnabled, because IsComplete depends on the
            // selection.
            this.GradeCb.SelectedIndexChanged += (s, e) => this.SetControlEnabled();
            this.AddInput("年级：", this.GradeCb);
            this.AddInput("班级全称：", this.NameTb);
            this.AddInput("简称：", this.ShortNameTb);
            this.AddInput("次序：", this.SequenceTb);
        }

        protected override bool IsComplete
        {
            // GetValue casts SelectedItem to a grade and reads its AutoId, which needs a
            // selection, so completeness requires one.
            get { return base.IsComplete && this.GradeCb.SelectedIndex >= 0; }
        }

        protected override EnVCSquadView GetValue()
        {
            return new EnVCSquadView
            {
                AutoId = this.ValueAutoId,
                SolutionId = WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId,
                GradeId = ((EnVCGrade)this.GradeCb.SelectedItem).AutoId,
                Name = this.NameTb.Text.Trim(),
                ShortName = this.ShortNameTb.Text.Trim(),
                Sequence = this.SequenceTb.Text
            };
        }

        protected override void ShowValue(EnVCSquadView value)
        {
            // If no listed grade has the value's GradeId, the selection stays as it was.
            foreach (EnVCGrade grade in this.GradeCb.Items)
            {
                if (grade.AutoId == value.GradeId) this.GradeCb.SelectedItem = grade;
            }
            this.NameTb.Text = value.Name;
            this.ShortNameTb.Text = value.ShortName;
            this.SequenceTb.Text = value.Sequence;
        }

        protected override bool IsExist(EnVCSquadView value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.IsExist(value); }

        protected override KeyText<EnVCSquadView> Add(EnVCSquadView value)
        {
            KeyText<EnVCSquad> text = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Add(value);
            // A null Key stays null and the Text is kept, so a failed add still carries its
            // message.
            return new KeyText<EnVCSquadView>(text.Key == null ? null : new EnVCSquadView(text.Key), text.Text);
        }

        protected override KeyText<bool> Modify(EnVCSquadView value) { return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Modify(value); }
    }
}
