using System;
using System.Windows.Forms;
using Evrinia.K12EM.Model;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// The logged-in user's registered details.
    /// </summary>
    public partial class UserInfoViewFm : Form
    {
        public UserInfoViewFm()
        {
            InitializeComponent();
        }

        private void UserInfoViewFm_Load(object sender, EventArgs e)
        {
            EnEMUser user = EMClientApp.ClientBizLogic.LoginUser;
            this.LoginIdTb.Text = user.LoginId;
            this.NameTb.Text = user.Name;
            this.CustomerNameTb.Text = user.CustomerName;
            this.PhoneTb.Text = user.Phone;
            this.EmailTb.Text = user.Email;
        }
    }
}
