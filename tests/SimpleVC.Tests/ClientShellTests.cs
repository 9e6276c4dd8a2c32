/*
 * Drives the client's login dialog and user dialogs as a user would, against a ServerSession made
 * for each test, and checks the message-box texts and the server state they lead to. Drive runs a
 * modal call while ModalAnswers hands each dialog to an action that fills text boxes and clicks
 * buttons found by control name. Login first sets EMClientApp's static hooks and configuration,
 * and Dispose clears them. Because that state is static, each test relies on the previous test's
 * Dispose having logged out and reset the hooks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientApp;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The client shell as MainFm sets it up: login through the login dialog, the user dialogs, the client's settings.
    /// </summary>
    public class ClientShellTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own server, as xUnit builds a new instance of the class for every
        /// test; Dispose shuts it down.
        /// </summary>
        private readonly ServerSession server = new ServerSession();

        /// <summary>
        /// Find searches nested controls too; index 0 throws if no control has the name, so a
        /// renamed control fails the test at once.
        /// </summary>
        private static void Fill(Form f, string name, string text) { f.Controls.Find(name, true)[0].Text = text; }

        private static void Click(Form f, string name) { ((Button)f.Controls.Find(name, true)[0]).PerformClick(); }

        /// <summary>
        /// Runs show, which opens a modal dialog, acts on the dialog as the user; gives the message box texts.
        /// </summary>
        private static List<string> Drive(Action show, Action<Form> act)
        {
            using (var answers = new ModalAnswers())
            {
                // BeginInvoke posts act to the dialog's message queue, so it runs inside the
                // dialog's modal loop; a click that closes the dialog then ends the ShowDialog
                // that show is blocked in.
                answers.Dialog = f => f.BeginInvoke(new Action(() => act(f)));
                // show returns only after the dialog has closed, so each message box shown
                // meanwhile is already in answers.Texts.
                show();
                return answers.Texts;
            }
        }

        private bool Login(string url, Action<Form> act, out List<string> texts)
        {
            // Static hooks on EMClientApp; Dispose puts them back so the other tests start from
            // the unset state.
            EMClientApp.IsAppHasScene = true;
            EMClientApp.GetClientBizLogic = WinFmApp.GetClientBizLogic;
            EMClientApp.ClientAppInit("VC4", WinFmApp.ClickOnceParamsKey_VCWSUrl, WinFmApp.SecurityKey_ListServerInfo, url, 2);
            bool ok = false;
            // ok is assigned inside the lambda, so once Drive returns it holds what Login returned
            // after the dialog closed.
            texts = Drive(() => ok = EMClientApp.Login(), act);
            return ok;
        }

        private void LoginAsUser()
        {
            List<string> texts;
            // Asserts success, so the dialog tests below start from a logged-in client.
            Assert.True(Login(server.Server.BaseUrl, f => { Fill(f, "LoginNameTb", ServerSession.User); Fill(f, "PasswordTb", ServerSession.Password); Click(f, "OkBtn"); }, out texts));
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithTheServersReasonAndTheNextTryLogsIn()
        {
            List<string> texts;
            DialogResult afterRefusal = DialogResult.OK;
            bool ok = Login(server.Server.BaseUrl, f =>
            {
                Fill(f, "LoginNameTb", ServerSession.User);
                Fill(f, "PasswordTb", "wrong");
                Click(f, "OkBtn");
                // Read right after the refused click: None means the dialog stayed open instead of
                // closing with OK.
                afterRefusal = f.DialogResult;
                // The same dialog takes the second try; only the password box is overwritten, the
                // login name stays.
                Fill(f, "PasswordTb", ServerSession.Password);
                Click(f, "OkBtn");
            }, out texts);
            Assert.True(ok);
            Assert.Equal(DialogResult.None, afterRefusal);
            // Single also asserts that the successful second try showed no message box.
            Assert.Contains("用户名或密码错误", Assert.Single(texts));
            Assert.Equal(ServerSession.User, EMClientApp.ClientBizLogic.LoginUser.LoginId);
            Assert.True(EMClientApp.IsReloadScene);
        }

        [Fact]
        public void AnUnreachableServerIsToldAndGivingUpEndsTheLogin()
        {
            List<string> texts;
            // Port 1 on the loopback address is used so that the connection fails.
            bool ok = Login("http://127.0.0.1:1/SimpleVC4WS2/", f =>
            {
                Fill(f, "LoginNameTb", ServerSession.User);
                Click(f, "OkBtn");
                // After the error the dialog is still open; Cancel gives up, so Login returns
                // false.
                Click(f, "CancelBtn");
            }, out texts);
            Assert.False(ok);
            // An exact list: the one error text and nothing from the cancel.
            Assert.Equal(new[] { "无有效的服务器地址" }, texts);
        }

        [Fact]
        public void ThePasswordChangeNeedsTheOldPasswordAndTheNewOneTwice()
        {
            LoginAsUser();
            // Three clicks, each after changing one field, give one message each in this order:
            // new passwords differ, old password wrong, then success.
            List<string> texts = Drive(() => new UserPasswordModifyFm().ShowDialog(), f =>
            {
                Fill(f, "OldPasswordTb", "wrong");
                Fill(f, "NewPasswordTb", "new1");
                Fill(f, "NewPassword2Tb", "new2");
                Click(f, "OkBtn");
                Fill(f, "NewPassword2Tb", "new1");
                Click(f, "OkBtn");
                Fill(f, "OldPasswordTb", ServerSession.Password);
                Click(f, "OkBtn");
            });
            Assert.Equal(new[] { "两次输入的新密码不一致", "原密码错误", "密码修改成功" }, texts);
            // Fresh connections check the server side: the old password no longer logs in, the new
            // one does.
            Assert.Null(server.Connect().Login(ServerSession.User, ServerSession.Password).Key);
            Assert.NotNull(server.Connect().Login(ServerSession.User, "new1").Key.User);
        }

        [Fact]
        public void TheUserSeesTheirDetailsAndAChangeRequestReachesTheServer()
        {
            LoginAsUser();
            string customer = null;
            Drive(() => new UserInfoViewFm().ShowDialog(), f => { customer = f.Controls.Find("CustomerNameTb", true)[0].Text; Click(f, "CloseBtn"); });
            Assert.Equal("一中", customer);
            List<string> texts = Drive(() => new UserInfoModifyFm().ShowDialog(), f => { Fill(f, "NameTb", "李四"); Click(f, "OkBtn"); });
            Assert.Equal(new[] { "用户资料修改申请已提交" }, texts);
            // The change request is checked by reading the name back from the server's user
            // manager.
            Assert.Equal("李四", server.Client.UserMng.GetUserName(ServerSession.User));
        }

        [Fact]
        public void TheClientsSettingsAreKeptForTheNextStart()
        {
            // A fresh directory under the temp path, named by a GUID, keeps the config file away
            // from any existing settings.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // The file-path assertion below checks that the client's config was written under dir.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            try
            {
                EMClientApp.ClientAppInit("VC4", "VCWSUrl", "SimpleVC", server.Server.BaseUrl, 2);
                EMClientApp.ClientConfig.WriteString("FormMemory", "LoginFm", "1,2,300,200,0");
                // A second ClientAppInit before reading makes the result depend on what was
                // stored, as on the client's next start.
                EMClientApp.ClientAppInit("VC4", "VCWSUrl", "SimpleVC", server.Server.BaseUrl, 2);
                Assert.Equal("1,2,300,200,0", EMClientApp.ClientConfig.ReadString("FormMemory", "LoginFm", ""));
                Assert.StartsWith(dir, Directory.GetFiles(dir, "VC4.client.xml", SearchOption.AllDirectories)[0]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                // Run after the variable is restored, so the static ClientConfig is set up again
                // before dir is deleted.
                EMClientApp.ClientAppInit("VC4", "VCWSUrl", "SimpleVC", server.Server.BaseUrl, 2);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        public void Dispose()
        {
            // Logs out only if a login created the business logic object, then clears the hooks
            // Login set.
            if (EMClientApp.ClientBizLogic != null) EMClientApp.ClientBizLogic.Logout();
            EMClientApp.GetClientBizLogic = null;
            EMClientApp.IsAppHasScene = false;
            server.Dispose();
        }
    }
}
