/*
 * Dialog for picking one of the user's timetable solutions from a read-only grid. Load binds the
 * queried solutions to the grid and preselects the incoming Value. Every selection change
 * re-checks whether OK may be pressed. A double-click acts as OK, and closing with OK copies the
 * current row into Value.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// The user's solutions. Value in is the row selected at first; Value out is the one chosen with
    /// OK or a double-click.
    /// </summary>
    public partial class SolutionMngFm : Form
    {
        public SolutionMngFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created in Load, not in the constructor, so it is still null when the grid raises
        /// selection events during setup.
        /// </summary>
        private IGridViewBind<EnVCSolution> Bind;

        public EnVCSolution Value { get; set; }

        private void SolutionMngFm_Load(object sender, EventArgs e)
        {
            this.Bind = new GridViewBind<EnVCSolution>(this.MainGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel, 0, null);
            this.Bind.Comparison = (x, y) => x.AutoId.CompareTo(y.AutoId);
            this.Bind.Binding(WinFmApp.BizLogic.ScheduleDesign.SolutionMng.QuerySolution(null), WinFmApp.BizLogic.LoginInfo.User.CustomerName + "_排课方案");
            // Preselects the row of the solution passed in.
            if (this.Value != null)
                this.Bind.Current = this.Value;
            this.SetControlEnabled();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void SetControlEnabled()
        {
            // OK needs exactly one selected row, so Bind.Current is a single solution on close.
            this.OkBtn.Enabled = this.Bind.IsOnlyOneSelect;
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Guard against SelectionChanged firing before Load has created Bind.
            if (this.Bind != null)
                this.SetControlEnabled();
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // Goes through the OK button, so a double-click closes the dialog the same way and
            // only when OK is enabled.
            if (this.OkBtn.Enabled) ExWinFm.ControlClick(this.OkBtn);
        }

        private void SolutionMngFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK updates Value; Cancel returns the Value that came in.
            if (this.DialogResult == DialogResult.OK)
                this.Value = this.Bind.Current;
        }
    }
}
