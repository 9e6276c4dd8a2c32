/*
 * Modal picker for choosing one squad record from a filterable grid. On load it binds the grid,
 * fills the search box with the last used name and calls DoQuery; each query rebinds results and
 * re-evaluates whether OK is enabled. On closing, the grid's current selection becomes Value only
 * if the dialog ended with OK, and the search text is kept for the next opening.
 */
using System;
using System.Windows.Forms;

using TorsaRen;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    public partial class SquadSingleSltFm : Form
    {
        public SquadSingleSltFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Preselected squad on open; after closing, the chosen squad, or null unless the dialog
        /// ended with OK.
        /// </summary>
        public EnVCSquad Value { get; set; }

        public bool AllowNull { get; set; }

        private void SquadSingleSltFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<EnVCSquad>(MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            Bind.Comparison = BaseDataSelectCommon.SlnEntityAutoIdComparison<EnVCSquad>;

            new FormMemoryImpl(this, EMClientApp.ClientConfig);

            QueryUc.NameValue = BaseDataSelectCommon.LastSquadName;
            QueryUc.DoQuery();

            // Follows DoQuery so the preselection targets freshly bound rows.
            if (Value != null) Bind.Current = Value;

            ClearBtn.Visible = AllowNull;

            SetControlEnabled();
        }

        private void SetControlEnabled()
        {
            // Also called after every query, since rebinding changes the selection.
            OkBtn.Enabled = Bind.IsOnlyOneSelect;
        }

        private void SquadSingleSltFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Value = DialogResult == System.Windows.Forms.DialogResult.OK ? Bind.CurrentSelect : null;
            BaseDataSelectCommon.LastSquadName = QueryUc.NameValue;
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // Double-click acts as OK only while OK is enabled.
            if (OkBtn.Enabled) OkBtn.ControlClick();
        }

        private void QueryUc_Query(object sender, Evrinia.SimpleVC.Drawing.QueryEventArgs e)
        {
            Bind.Binding(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Query(e.Value),
                WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + "_班级");
            SetControlEnabled();
        }

        private void ClearBtn_Click(object sender, EventArgs e)
        {
            // Clearing before pressing OK makes closing store CurrentSelect with nothing selected.
            Bind.ClearSelection();
            OkBtn.ControlClick();
        }
    }
}
