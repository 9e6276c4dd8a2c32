/*
 * Fills its fields from the logged-in user of EMClientApp.ClientBizLogic and, on submit, sends the
 * trimmed values with that user's id as a change request; it needs a finished login, since it
 * reads LoginUser without a null check.
 */
using System;
using System.Windows.Forms;
using Evrinia.K12EM.Model;
using TorsaRen.Extend;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// Sends a request to change the logged-in user's registered details.
    /// </summary>
    public partial class UserInfoModifyFm : Form
    {
        public UserInfoModifyFm()
        {
            InitializeComponent();
        }

        private void UserInfoModifyFm_Load(object sender, EventArgs e)
        {
            EnEMUser user = EMClientApp.ClientBizLogic.LoginUser;
            this.NameTb.Text = user.Name;
            this.CustomerNameTb.Text = user.CustomerName;
            this.PhoneTb.Text = user.Phone;
            this.EmailTb.Text = user.Email;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            EnEMUserInfoModifyRequest request = new EnEMUserInfoModifyRequest
            {
                UserId = EMClientApp.ClientBizLogic.LoginUser.AutoId,
                Name = this.NameTb.Text.Trim(),
                CustomerName = this.CustomerNameTb.Text.Trim(),
                Phone = this.PhoneTb.Text.Trim(),
                Email = this.EmailTb.Text.Trim()
            };
            KeyText<bool> result = EMClientApp.ClientBizLogic.AddUserInfoModifyRequest(request);
            // A false Key keeps the dialog open with the server's text, so the user can correct
            // the fields and submit again.
            if (!result.Key)
            {
                ExUI.ShowErrInfo(result.Text);
                return;
            }
            ExUI.ShowInfo("用户资料修改申请已提交");
            // OK here means only that the request was accepted; the local LoginUser keeps its old
            // values.
            this.DialogResult = DialogResult.OK;
        }
    }
}
