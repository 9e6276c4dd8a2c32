using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.AppForm
{
    /// <summary>
    /// Exports the timetables of the checked classes to a Word file made from a template.
    /// </summary>
    public partial class ExportToWordSqdFm : Form
    {
        /// <summary>
        /// One filter serves both the template picker and the save dialog, so both offer .docx
        /// first.
        /// </summary>
        private const string WordFilter = "Word files(*.docx)|*.docx|All files(*.*)|*.*";

        public ExportToWordSqdFm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The entities to choose from, as id and name.
        /// </summary>
        protected virtual IEnumerable<KeyText<long>> ListItems()
        {
            foreach (EnVCSquad squad in WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.ListSquad())
                yield return new KeyText<long>(squad.AutoId, squad.Name);
        }

        /// <summary>
        /// Subclasses swap this and ListItems to export another entity. Key is true on success;
        /// Text is shown on failure.
        /// </summary>
        protected virtual KeyText<bool> Export(string fileName, string templateFileName, HashSet20<long> idSet)
        {
            return WinFmApp.BizLogic.ScheduleDesign.SolutionMng.ExportSolution_WordSqd(fileName, templateFileName, idSet);
        }

        private void ExportToWordFm_Load(object sender, EventArgs e)
        {
            foreach (KeyText<long> item in this.ListItems())
                this.ItemsClb.Items.Add(item);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void TemplateBtn_Click(object sender, EventArgs e)
        {
            string fileName = ExIO.GetOpenFileName(WordFilter, null, null);
            if (!string.IsNullOrEmpty(fileName))
                this.TemplateTb.Text = fileName;
        }

        private void FileBtn_Click(object sender, EventArgs e)
        {
            // The suggested name is the current solution's name plus a fixed suffix, so
            // NowSolution must be set.
            string fileName = ExIO.GetSaveFileName(WordFilter, WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_课表", null);
            if (!string.IsNullOrEmpty(fileName))
                this.FileTb.Text = fileName;
        }

        private void AllCb_CheckedChanged(object sender, EventArgs e)
        {
            // Every item follows the box, so clearing it also clears items that were checked one
            // by one.
            for (int i = 0; i < this.ItemsClb.Items.Count; i++)
                this.ItemsClb.SetItemChecked(i, this.AllCb.Checked);
        }

        private void ExportBtn_Click(object sender, EventArgs e)
        {
            HashSet20<long> idSet = new HashSet20<long>();
            foreach (KeyText<long> item in this.ItemsClb.CheckedItems)
                idSet.Add(item.Key);
            // An empty selection stops before any export. The message takes its noun from ItemsLb
            // with the ASCII colon trimmed, so subclasses get their own wording from the label.
            if (idSet.Count == 0)
            {
                ExUI.ShowErrInfo("请勾选要导出的" + this.ItemsLb.Text.TrimEnd(':'));
                return;
            }
            // Neither path is checked here; empty or blank paths reach Export as empty strings.
            string fileName = this.FileTb.Text.Trim();
            KeyText<bool> result = this.Export(fileName, this.TemplateTb.Text.Trim(), idSet);
            if (result.Key)
                ExUI.ShowInfo("成功导出课表到文件 " + fileName);
            else
                ExUI.ShowErrInfo("导出课表失败, 信息: " + result.Text);
        }
    }
}
