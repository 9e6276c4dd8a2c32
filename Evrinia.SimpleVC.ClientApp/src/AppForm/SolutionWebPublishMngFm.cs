/*
 * Lists scheduling solutions in a read-only, single-row-select grid and opens
 * SolutionWebPublishEditFm modally for the selected one. Load creates the grid binding, fills it
 * from a solution query and attaches FormMemoryImpl. Each selection change enables the publish
 * button only when exactly one row is selected, and a double-click reuses that button. After the
 * editor closes, the list is queried and bound again.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.AppForm
{
    /// <summary>课表网上发布</summary>
    public partial class SolutionWebPublishMngFm : Form
    {
        public SolutionWebPublishMngFm()
        {
            this.InitializeComponent();
        }

        //=============================私有的成员=============================================
        private IGridViewBind<EnVCSolution> Bind;
       
        private void WebPublishFm_Load(object sender, EventArgs e)
        {
            // Bind is assigned before SetControlEnabled, which reads Bind.IsOnlyOneSelect.
            this.Bind = new GridViewBind<EnVCSolution>(this.MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel, 0, null);

            var res = WinFmApp.BizLogic.ScheduleDesign.SolutionMng.QuerySolution(null);
            this.Bind.Binding(res, WinFmApp.BizLogic.LoginInfo.User.CustomerName + "_排课方案");
            this.SetControlEnabled();

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }
        protected void  SetControlEnabled()
        {
            this.PublishTs.Enabled = this.Bind.IsOnlyOneSelect;
        }
        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // The button is clicked only when it is enabled, so a double-click without a single
            // selected row does nothing.
            if (this.PublishTs.Enabled) ExWinFm.ControlClick(this.PublishTs);
        }
        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            this.SetControlEnabled();
        }

        private void PublishTs_Click(object sender, EventArgs e)
        {
            using var fm = new SolutionWebPublishEditFm();
            // Current is the one selected row, because the button is enabled only for a single
            // selection.
            fm.Value = this.Bind.Current;
            fm.ShowDialog();

            // The list is queried again whatever the dialog result, so the grid shows any changes
            // made in the editor.
            var res = WinFmApp.BizLogic.ScheduleDesign.SolutionMng.QuerySolution(null);
            this.Bind.Binding(res, WinFmApp.BizLogic.LoginInfo.User.CustomerName + "_排课方案");
            this.SetControlEnabled();
        }
    }
}
