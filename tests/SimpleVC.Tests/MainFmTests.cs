/*
 * Drives the program's main window end to end through MainSession, which logs in through the real
 * login dialog, hands out private menu items by field name and closes the window as a user would.
 * Each test runs inside one MainSession, whose Dispose removes the VCWSUrl setting, clears the
 * static WinFmApp.BizLogic and disposes the server, so the next test starts fresh. Because the
 * server outlives Close, a Close then Start in the same session shows what the program keeps
 * between runs. ModalAnswers answers or inspects every dialog and message box while the code under
 * test waits on it.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.DirectoryFm;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The program as it starts: MainFm over the stand-in server, the server address given by the
    /// program's VCWSUrl setting, logged in through the login dialog.
    /// </summary>
    public sealed class MainSession : IDisposable
    {
        public readonly ServerSession Server = new ServerSession();
        public MainFm Main;

        public MainSession()
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            // AppSettings is read-only at run time, so assigning an entry would throw; clearing
            // the non-public IsReadOnly flag through reflection lets the test write VCWSUrl.
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false, null);
            // This has to happen before Start, because MainFm is only created there.
            settings["VCWSUrl"] = Server.Server.BaseUrl;
            Start();
        }

        public IVCClientBizLogic Biz { get { return WinFmApp.BizLogic; } }

        /// <summary>
        /// Starts MainFm and logs in as the user does.
        /// </summary>
        public void Start()
        {
            // The answers object must exist before MainFm is created, so that its timer is already
            // running when the login dialog opens modally.
            using (var answers = new ModalAnswers())
            {
                // BeginInvoke defers the filling until the timer tick has returned, so it runs in
                // the login dialog's own message loop; Find with true searches nested controls,
                // and [0] throws if a name is missing.
                answers.Dialog = f => f.BeginInvoke(new Action(() =>
                {
                    f.Controls.Find("LoginNameTb", true)[0].Text = ServerSession.User;
                    f.Controls.Find("PasswordTb", true)[0].Text = ServerSession.Password;
                    ((Button)f.Controls.Find("OkBtn", true)[0]).PerformClick();
                }));
                // Both calls stay inside the using, because the login dialog may appear while
                // MainFm is created or shown.
                Main = new MainFm();
                Main.Show();
            }
            // Runs the messages left after the answers are disposed, so the window has finished
            // showing before a test acts on it.
            Application.DoEvents();
        }

        public ToolStripItem Item(string name)
        {
            // Takes a private field name, not a menu text; an unknown name makes GetField return
            // null and this line throw.
            return (ToolStripItem)typeof(MainFm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
        }

        /// <summary>
        /// Closes MainFm as the user does, answering a save prompt with No.
        /// </summary>
        public void Close()
        {
            // The first message box shown while closing is answered No; any later ones get OK.
            using (new ModalAnswers(DialogResult.No)) Main.Close();
            Main.Dispose();
        }

        public void Dispose()
        {
            // A test may already have closed the window, and closing it a second time must be
            // avoided.
            if (!Main.IsDisposed) Close();
            ConfigurationManager.AppSettings.Remove("VCWSUrl");
            // BizLogic is static, so leaving it set would carry this session's login into the next
            // test.
            WinFmApp.BizLogic = null;
            Server.Dispose();
        }
    }

    public class MainFmTests
    {
        [Fact]
        public void TheProgramLogsInAndBringsBackTheLastModeAndSolution()
        {
            using (var s = new MainSession())
            {
                // A fresh server opens in design mode, with the design home page as the only MDI
                // child.
                Assert.Equal(ClientBizLogicMode.SolutionDesign, s.Biz.Mode);
                Assert.IsType<MainDirectFm_SlnDsn>(s.Main.MdiChildren.Single());
                // AddSolution returns a pair whose Key is the stored solution, carrying the AutoId
                // compared below.
                var sln = s.Biz.ScheduleDesign.SolutionMng.AddSolution(new EnVCSolution { Name = "方案一" }).Key;
                s.Biz.ScheduleDesign.OpenSolution(sln);
                s.Close();
                s.Start();
                // After a restart the same solution must be open again, matched by AutoId.
                Assert.Equal(sln.AutoId, s.Biz.ScheduleDesign.NowSolution.AutoId);
                s.Item("AtSlnExecMMItem").PerformClick();
                s.Close();
                s.Start();
                // The mode chosen just before the last close is the one restored.
                Assert.Equal(ClientBizLogicMode.SolutionExec, s.Biz.Mode);
            }
        }

        [Fact]
        public void TheModesSwitchWithTheirHomePagesAndFunctionTrees()
        {
            using (var s = new MainSession())
            {
                s.Item("AtSlnExecMMItem").PerformClick();
                // Lets MainFm swap its MDI children before the test looks at them.
                Application.DoEvents();
                var home = s.Main.MdiChildren.OfType<MainDirectFm_SlnExec>().Single();
                Assert.Empty(s.Main.MdiChildren.OfType<MainDirectFm_SlnDsn>());
                using (var answers = new ModalAnswers())
                {
                    // Without a Dialog handler set, the answers object only records the message
                    // text and answers OK.
                    FunctionResponse_SlnExec.Response(8101);
                    Assert.Equal(new[] { "功能开发中" }, answers.Texts);
                    Assert.Equal("教学计划管理", FunctionTree_SlnExec.GetDescription(8101));
                }
                // The control is clicked by raising its protected OnClick through reflection,
                // which fires Click as a user click would.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(home.Controls.Find("ProcMngPb", true)[0], new object[] { EventArgs.Empty });
                Application.DoEvents();
                Assert.Equal(ClientBizLogicMode.SolutionDesign, s.Biz.Mode);
                Assert.Single(s.Main.MdiChildren.OfType<MainDirectFm_SlnDsn>());

                ConstTreeNode tree = ConstTree<FunctionTree_SlnDsn>.GetTree();
                // The same tree answers IsEnabled differently by node and by argument, for example
                // true for 1001 and false for 2001 with argument 1.
                Assert.True(ConstTree<FunctionTree_SlnDsn>.GetTreeNode(1001).IsEnabled(1));
                Assert.False(ConstTree<FunctionTree_SlnDsn>.GetTreeNode(2001).IsEnabled(1));
                Assert.True(ConstTree<FunctionTree_SlnDsn>.GetTreeNode(10004).IsEnabled(2));
                Assert.Equal("排课方案", tree.Items[0].Text);
            }
        }

        [Fact]
        public void AReconnectTellsWhetherTheServerTookTheLoginAgain()
        {
            using (var s = new MainSession())
            using (var answers = new ModalAnswers())
            {
                s.Item("ReloginMenuItem").PerformClick();
                // The reconnect reports exactly one message box.
                Assert.Equal(new[] { "重新连接服务器成功" }, answers.Texts);
            }
        }

        [Fact]
        public void SettingsAreKeptInTheUsersConfigAndTheUIIsTold()
        {
            using (var s = new MainSession())
            {
                var recorder = new UIRecorder();
                // The setting is recorded first, so the test holds whatever its starting value is.
                bool shown = DrawComm.ViewStyle.UICfg.Squad_TeacherIsShow;
                using (var answers = new ModalAnswers())
                {
                    answers.Dialog = f => f.BeginInvoke(new Action(() =>
                    {
                        var cb = (CheckBox)f.Controls.Find("UISquad_TeacherIsShowCb", true)[0];
                        cb.Checked = !cb.Checked;
                        ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                    }));
                    s.Item("ViewConfigMMItem").PerformClick();
                }
                // A new ViewStyleMng is built from the server's user config, so this passes only
                // if the change was saved, not merely held in memory.
                Assert.Equal(!shown, new ViewStyleMng(s.Biz.GetUserConfig()).UICfg.Squad_TeacherIsShow);

                using (var answers = new ModalAnswers())
                {
                    answers.Dialog = f => f.BeginInvoke(new Action(() =>
                    {
                        // Assumes exactly one TableLayoutPanel directly on the form; its first
                        // Panel is the one recoloured.
                        var panels = f.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<Panel>().ToList();
                        panels[0].BackColor = Color.Purple;
                        f.AcceptButton.PerformClick();
                    }));
                    s.Item("ColorConfigMenuItem").PerformClick();
                }
                // Colors are compared by ToArgb because Color.Purple is a named colour and would
                // not Equal the same colour read back from ARGB.
                Assert.Equal(Color.Purple.ToArgb(), new ViewStyleMng(s.Biz.GetUserConfig()).ColorCfg.ClashColor.ToArgb());
            }
        }

        [Fact]
        public void AboutShowsTheProgramsName()
        {
            using (var s = new MainSession())
            using (var answers = new ModalAnswers())
            {
                string text = null;
                answers.Dialog = f => f.BeginInvoke(new Action(() =>
                {
                    // The label is read inside the dialog's loop, while it is still open; the
                    // assertion runs after PerformClick returns, once the modal dialog has closed.
                    text = f.Controls.OfType<Label>().Single().Text;
                    f.AcceptButton.PerformClick();
                }));
                s.Item("AboutMMItem").PerformClick();
                Assert.Contains(EMClientApp.ProductInfo_ProductName, text);
            }
        }

        /// <summary>
        /// The leaves of a tree node.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<ConstTreeNode> Leaves(ConstTreeNode node)
        {
            // A node with Id 0 is treated as a group and recursed into, while any nonzero Id
            // counts as a leaf even if it has Items. For a root with Id 0 holding 1001 and a group
            // with Id 0 holding 2001, the result is 1001, 2001.
            return node.Id != 0 ? new[] { node } : node.Items.SelectMany(Leaves);
        }

        [Fact]
        public void EveryFunctionOfTheDesignTreeOpensItsDialog()
        {
            using (var s = new MainSession())
            {
                var design = s.Biz.ScheduleDesign;
                // A solution, a grade and one class are created first, so functions that need base
                // data have something to open on.
                design.OpenSolution(design.SolutionMng.AddSolution(new EnVCSolution { Name = "方案一" }).Key);
                var grade = design.BaseDataMng.GradeMng.Add(new EnVCGrade { SolutionId = design.NowSolution.AutoId, Name = "初一" }).Key;
                design.BaseDataMng.SquadMng.Add(new EnVCSquad { SolutionId = grade.SolutionId, GradeId = grade.AutoId, Name = "初一(1)班" });
                foreach (ConstTreeNode leaf in Leaves(ConstTree<FunctionTree_SlnDsn>.GetTree()))
                {
                    string opened = null;
                    // The first two message boxes of each function are answered No and the rest
                    // OK, and each leaf gets its own answers object.
                    using (var answers = new ModalAnswers(DialogResult.No, DialogResult.No))
                    {
                        answers.Dialog = f =>
                        {
                            // Only the first dialog a function opens is recorded; every dialog is
                            // closed through BeginInvoke so that Response can return.
                            if (opened == null) opened = f.GetType().Name;
                            f.BeginInvoke(new Action(() => f.Close()));
                        };
                        FunctionResponse_SlnDsn.Response(leaf.Id);
                        // The failure message names the leaf and joins every message text seen,
                        // which shows what was displayed instead of a dialog.
                        Assert.True(opened != null, leaf.Id + " " + leaf.Text + " opened nothing: " + string.Join("|", answers.Texts));
                        Assert.Empty(answers.Texts.Where(x => x.Contains("尚未实现")));
                    }
                }
            }
        }
    }
}
