/*
 * On OK, gets business logic for the single ServerUrl through EMClientApp.GetClientBizLogic and
 * logs in with it; the dialog closes with OK only once the server returns a user, and each failure
 * shows its message and leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.K12EM.Model;
using TorsaRen.Extend;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// The login dialog: logs in to the server in use; a refusal is shown and another try allowed.
    /// </summary>
    public partial class LoginFm : Form
    {
        public LoginFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The logged-in business logic after OK.
        /// </summary>
        public IEMClientBizLogic BizLogic { get; private set; }

        private void LoginFm_Load(object sender, EventArgs e)
        {
            this.Text = EMClientApp.ProductInfo_ProductName + " 用户登录";
            this.ServerLb.Text = "服务器: " + EMClientApp.ServerUrl;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // The logic found on the first try is kept, so later tries reuse it instead of asking
            // for it again.
            if (BizLogic == null)
            {
                KeyText<IEMClientBizLogic> found = EMClientApp.GetClientBizLogic(new List<WSUrl> { new WSUrl(EMClientApp.ServerUrl) });
                if (found.Key == null)
                {
                    ExUI.ShowErrInfo(found.Text);
                    return;
                }
                BizLogic = found.Key;
            }
            KeyText<EnLoginResult> result = BizLogic.Login(this.LoginNameTb.Text.Trim(), this.PasswordTb.Text);
            // A null Key is a failed call with the reason in Text; a null User is a refusal with
            // the reason in Message.
            if (result.Key == null || result.Key.User == null)
            {
                ExUI.ShowErrInfo(result.Key == null ? result.Text : result.Key.Message);
                this.PasswordTb.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
