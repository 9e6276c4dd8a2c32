using System;
using System.Windows.Forms;
using TorsaRen.Extend;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// Changes the logged-in user's password: the old one, and the new one twice.
    /// </summary>
    public partial class UserPasswordModifyFm : Form
    {
        public UserPasswordModifyFm()
        {
            InitializeComponent();
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            if (this.NewPasswordTb.Text != this.NewPassword2Tb.Text)
            {
                ExUI.ShowErrInfo("两次输入的新密码不一致");
                return;
            }
            KeyText<bool> result = EMClientApp.ClientBizLogic.ModifyUserPassword(this.OldPasswordTb.Text, this.NewPasswordTb.Text);
            if (!result.Key)
            {
                ExUI.ShowErrInfo(result.Text);
                return;
            }
            ExUI.ShowInfo("密码修改成功");
            this.DialogResult = DialogResult.OK;
        }
    }
}
