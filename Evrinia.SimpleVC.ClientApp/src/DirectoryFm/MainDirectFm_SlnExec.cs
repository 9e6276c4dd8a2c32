/*
 * Serves as the directory form for SolutionExec mode, with picture buttons wired in the designer
 * to the click handlers below. On load it hides the inherited close button, so the form leaves
 * through a mode change instead: ProcMngPb sets Mode to SolutionDesign, and the resulting
 * ModeChanged message makes UIMessageHandler close it. Other buttons open the system management
 * child form or start external pages.
 */
using System;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    public partial class MainDirectFm_SlnExec : BaseDirectFm, IUIModule
    {
        public MainDirectFm_SlnExec()
        {
            InitializeComponent();
        }

        private void MainDirectFm_SlnExec_Load(object sender, EventArgs e)
        {
            CloseBtn.Visible = false;
        }

        #region IUIModule 成员
        public void UIMessageHandler(Message_UI message, object data)
        {
            switch (message)
            {
                case Message_UI.ModeChanged:
                    {
                        // Any mode other than SolutionExec closes the form; a ModeChanged message
                        // that leaves the mode at SolutionExec keeps it open.
                        if (WinFmApp.BizLogic.Mode != ClientBizLogicMode.SolutionExec)
                        {
                            this.Close();
                        }
                        break;
                    }
            }
        }
        #endregion

        #region Button
        /// <summary>
        /// 单击[切换至排课]按钮
        /// </summary>
        private void ProcMngPb_Click(object sender, EventArgs e)
        {
            // Setting Mode is the only step here; this form does not close itself but relies on
            // the ModeChanged message above to do so.
            WinFmApp.BizLogic.Mode = ClientBizLogicMode.SolutionDesign;
        }

        /// <summary>
        /// 单击[系统设置]按钮
        /// </summary>
        private void SystemSetupPb_Click(object sender, EventArgs e)
        {
            var fm = this.GetSinglerMdiChildFm<SystemMngDirectFm>();
            // Hands the child form the runtime type of this form.
            fm.MainDirectFmType = GetType();
        }
        private void TsWebPb_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor-site.example");
        }

        private void HelpPb_Click(object sender, EventArgs e)
        {
            // The page address comes from the support helper, given the two key arguments.
            System.Diagnostics.Process.Start(Evrinia.K12EM.Model.EMCommon.ProductSupport.GetSupportUrl("VC4", "Help"));
        }



        #endregion
    }
}
