using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.AppForm
{
    /// <summary>
    /// Exports the timetables of the checked teachers to a Word file made from a template.
    /// </summary>
    public class ExportToWordTchFm : ExportToWordSqdFm
    {
        /// <summary>
        /// This runs after the base constructor's InitializeComponent, so it overrides the
        /// designer's caption and label. The label also words the empty-selection message.
        /// </summary>
        public ExportToWordTchFm()
        {
            this.Text = "导出教师课表到Word表格";
            this.ItemsLb.Text = "教师:";
        }

        /// <summary>
        /// The keys are teacher AutoIds, which is what ExportSolution_WordTch receives.
        /// </summary>
        protected override IEnumerable<KeyText<long>> ListItems()
        {
            foreach (EnVCTeacher teacher in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.ListTeacher())
                yield return new KeyText<long>(teacher.AutoId, teacher.Name);
        }

        protected override KeyText<bool> Export(string fileName, string templateFileName, HashSet20<long> idSet)
        {
            return WinFmApp.BizLogic.ScheduleDesign.SolutionMng.ExportSolution_WordTch(fileName, templateFileName, idSet);
        }
    }
}
