/*
 * Maps a function-tree code to its action. The SolutionExec codes handled here show the same
 * information message, and the System codes open a modal dialog for viewing user info, editing
 * user info, changing the password, or configuring the schedule view or colors. After the two
 * configuration dialogs close with OK, a ViewStyleChanged message goes to the shared
 * WinFmApp.BizLogic UI handler. Any code not matched falls through to an error message.
 */
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientApp.BaseDataMng;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp
{
    public class FunctionResponse_SlnExec
    {
        /// <summary>
        /// tcode is checked against the FunctionTree_SlnExec constants. Every case returns, so only
        /// an unmatched code reaches the end of the method.
        /// </summary>
        public static void Response(int tcode)
        {
            switch (tcode)
            {
                // These seven cases each show the same informational message and return without
                // opening a form.
                case FunctionTree_SlnExec.SolutionExec.SchoolCalendarMng:
                    TorsaRen.Extend.ExUI.ShowInfo("功能开发中");
                    return;
                case FunctionTree_SlnExec.SolutionExec.SchoolScheduleMng:
                    TorsaRen.Extend.ExUI.ShowInfo("功能开发中");
                    return;
                case FunctionTree_SlnExec.SolutionExec.ProcessGuide:
                    TorsaRen.Extend.ExUI.ShowInfo("功能开发中");
                    return;
                case FunctionTree_SlnExec.SolutionExec.ProcessProperty:
                    TorsaRen.Extend.ExUI.ShowInfo("功能开发中");
                    return;
                case FunctionTree_SlnExec.SolutionExec.SRCAMng:
                    TorsaRen.Extend.ExUI.ShowInfo("功能开发中");
                    return;

                case FunctionTree_SlnExec.SolutionExec.WorkloadCount:
                    TorsaRen.Extend.ExUI.ShowInfo("功能开发中");
                    return;
                case FunctionTree_SlnExec.SolutionExec.SRCACount:
                    TorsaRen.Extend.ExUI.ShowInfo("功能开发中");
                    return;

                // Each System case builds a new form on every call and shows it modally, blocking
                // until the user closes it.
                case FunctionTree_SlnExec.System.UserInfo:
                    var userInfoViewFm = new UserInfoViewFm();
                    userInfoViewFm.ShowDialog();
                    return;
                case FunctionTree_SlnExec.System.ModifyUserInfo:
                    var userInfoModifyFm = new UserInfoModifyFm();
                    userInfoModifyFm.ShowDialog();
                    return;
                case FunctionTree_SlnExec.System.ModifyPassword:
                    UserPasswordModifyFm passwordModifyFm = new UserPasswordModifyFm();
                    passwordModifyFm.ShowDialog();
                    return;
                case FunctionTree_SlnExec.System.ViewConfig:
                    ConfigFm_Schedule scheduleConfigFm = new ConfigFm_Schedule();
                    // Only an OK result sends ViewStyleChanged, with a null argument. Any other
                    // result returns without notifying the UI handler.
                    if (scheduleConfigFm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        WinFmApp.BizLogic.UI.UIMessageHandler(Message_UI.ViewStyleChanged, null);
                    return;
                case FunctionTree_SlnExec.System.ColorConfig:
                    ConfigFm_Color colorConfigFm = new ConfigFm_Color();
                    // Same rule as the schedule dialog: only OK sends the style change.
                    if (colorConfigFm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        WinFmApp.BizLogic.UI.UIMessageHandler(Message_UI.ViewStyleChanged, null);
                    return;
            }

            // The error text includes the description looked up for tcode.
            TorsaRen.Extend.ExUI.ShowErrInfo(string.Format("功能 {0} 尚未实现", FunctionTree_SlnDsn.GetDescription(tcode)));
        }

    }
}
