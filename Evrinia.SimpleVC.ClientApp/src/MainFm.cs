/*
 * Main MDI window of the scheduling client, which ties the platform login, the business-logic
 * object in WinFmApp and the child windows together. MainFm_Load initialises the platform, logs
 * in, fills the WinFmApp globals, binds the four grids and restores the last mode or solution.
 * Changes in the business layer arrive through UIMessageHandler. It fans each message out to the
 * floating window and to MDI children, refreshes the grids, function tree and title for the
 * current mode, and ends by calling SetControlEnabled. SetControlEnabled is the single place that
 * decides which menu items and toolbar buttons are usable. Opened schedule windows are tracked as
 * items under the Windows menu, and those items are removed again when the windows close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.K12EM.UICommon;
using Evrinia.K12EM.Model;
using TorsaRen.ExcelImportExportImpl_Aspose;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.Model.EMCommon;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.ClientApp.DirectoryFm;
using Evrinia.SimpleVC.ClientApp.ScheduleV1;
using TorsaRen.Framework;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainFm : Form, IUIModule
    {
        /// <summary>
        /// Binding for the left-hand grid of groups on the schedule-list tab. Changing its current
        /// row refills MemberGridBind.
        /// </summary>
        private IGridViewBind<IViewEntity> GroupGridBind;
        /// <summary>
        /// Binding for the members of the selected group. Its Current row's SourceEntity is what
        /// OpenMMItem_Click opens on the list tab.
        /// </summary>
        private IGridViewBind<IViewEntity> MemberGridBind;
        /// <summary>
        /// Binding for the first grid on the duty tab. It lists failed lesson activities from
        /// GetFailedActList, each tagged with its FailedCause.
        /// </summary>
        private IGridViewBind<ViewFailLsnAct> FailActBind;
        /// <summary>
        /// Binding for the teacher grid on the duty tab. It holds only MarchFail and TchTire
        /// entries, which OpenMMItem_Click opens as teacher schedules rather than squad schedules.
        /// </summary>
        private IGridViewBind<ViewFailLsnAct> TeacherFailActBind;

        /// <summary>
        /// 初始化
        /// </summary>
        public MainFm()
        {
            // Builds the designer controls only; everything that needs the server or user config
            // waits for MainFm_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Startup sequence; the order matters, because every later step reads globals that earlier
        /// steps assign.
        /// </summary>
        private void MainFm_Load(object sender, EventArgs e)
        {
            // The splash form is shown and DoEvents lets it paint before the blocking platform
            // initialisation runs.
            FlashFm fm = new FlashFm();
            fm.Show();
            Application.DoEvents();

            //加载平台
            EMClientApp.MainFm = this;
            // These assignments configure the shared EMClientApp before ClientAppInit and Login,
            // which run with these values.
            EMClientApp.ProductInfo_ProductName = "终极排课4";
            EMClientApp.ClientAppInfo.ProductId = "VC4";
            EMClientApp.IsAppHasScene = true;
            EMClientApp.GetClientBizLogic = WinFmApp.GetClientBizLogic;
            EMClientApp.ClientAppInit("VC4", "VCWSUrl", "SimpleVC", Product.VC4.DefaultWS, 2);

            // The splash is closed before Login so that the login dialog is not hidden behind it.
            fm.Close();

            // On a failed or cancelled login the form closes and the rest is skipped, so
            // WinFmApp.BizLogic stays unassigned by this method; MainFm_FormClosing checks for
            // that.
            if (!EMClientApp.Login()) { ExWinFm.FormClose(this); return; }

            // From here on the business logic, the user config and the Excel helpers are globals
            // that the grid bindings and child forms read.
            WinFmApp.BizLogic = EMClientApp.ClientBizLogic as IVCClientBizLogic;
            WinFmApp.BindToExcel = new BindToExcelImpl();
            WinFmApp.ExcelImportExport = new ExcelImportExportImpl();
            WinFmApp.UserConfig = WinFmApp.BizLogic.GetUserConfig();
            WinFmApp.UserWhereRem = WinFmApp.BizLogic.GetUserWhereRem();
            DrawComm.ViewStyle = new ViewStyleMng(WinFmApp.UserConfig);

            // Each grid binding takes UserConfig and BindToExcel, so these lines must follow the
            // assignments above.
            GroupGridBind = new GridViewBind<IViewEntity>(GroupGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            MemberGridBind = new GridViewBind<IViewEntity>(MemberGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            FailActBind = new GridViewBind<ViewFailLsnAct>(FailActGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            TeacherFailActBind = new GridViewBind<ViewFailLsnAct>(TeacherFailGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            // Child forms open schedules through this delegate, which routes them into
            // OpenScheduleFm and its Windows-menu tracking.
            WinFmApp.OpenScheduleFm = OpenScheduleFm;
            // Hands this form, as an IUIModule, to the business logic.
            WinFmApp.BizLogic.UI = this;

            // With a debugger attached the window keeps a fixed 1024×768 size instead of being
            // maximised.
            if (ExDbg.IsAttached) { Width = 1024; Height = 768; }
            else this.WindowState = FormWindowState.Maximized;
            // Sets the initial enabled state before any mode is restored.
            SetControlEnabled();

            Application.DoEvents();

            // Restores the state saved by MainFm_FormClosing, but only when the platform asks for
            // the scene to be reloaded. LastMode defaults to SolutionDesign.
            if (EMClientApp.IsReloadScene)
            {
                string mode = WinFmApp.UserConfig.ReadString("AppConfig", "LastMode", ClientBizLogicMode.SolutionDesign.ToString());
                if (mode == ClientBizLogicMode.SolutionExec.ToString())
                {
                    WinFmApp.BizLogic.Mode = ClientBizLogicMode.SolutionExec;
                    Application.DoEvents();
                }
                else if (mode == ClientBizLogicMode.SolutionDesign.ToString())
                {
                    WinFmApp.BizLogic.Mode = ClientBizLogicMode.SolutionDesign;
                    // LastSlnId defaults to -1, and FormClosing writes 0 when no solution was
                    // open, so only a positive id leads to an open attempt.
                    long lastSlnId = WinFmApp.UserConfig.ReadInt64("AppConfig", "LastSlnId", -1);
                    if (lastSlnId > 0)
                    {
                        // The id is looked up again on the server; a solution deleted since last
                        // time yields null and nothing is opened.
                        EnVCSolution sln = WinFmApp.BizLogic.ScheduleDesign.SolutionMng.GetSolution(lastSlnId);
                        if (sln != null)
                        {
                            Application.DoEvents();
                            WinFmApp.BizLogic.ScheduleDesign.OpenSolution(sln);
                        }
                        else { } //没有上次打开的方案
                    }
                    else { } //没有上次打开的方案
                }
                else { } //没有者两种课表，啥也不做
            }
        }

        /// <summary>
        /// Saves the mode and, in design mode, the open solution's AutoId (0 when none) for the
        /// reload branch in MainFm_Load, then logs out.
        /// </summary>
        private void MainFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // BizLogic is null when the login in MainFm_Load failed, and then there is nothing to
            // save or log out.
            if (WinFmApp.BizLogic == null) return;

            WinFmApp.UserConfig.WriteString("AppConfig", "LastMode", WinFmApp.BizLogic.Mode.ToString());
            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
            {
                long autoId = WinFmApp.BizLogic.ScheduleDesign.NowSolution == null ? 0 : WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId;
                WinFmApp.UserConfig.WriteInt64("AppConfig", "LastSlnId", autoId);
            }

            EMClientApp.ClientBizLogic.Logout();
        }

        /// <summary>
        /// Goes through Close, so WndProc's unsaved-changes prompt and MainFm_FormClosing both
        /// still run.
        /// </summary>
        private void ExitMMItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// (客户区宽度 - splitter.Left - spliter.width)
        /// </summary>
        public int ClientRectangleWidth()
        {
            // Width of the MDI area to the right of the splitter. With the designer layout it is
            // 1016 − 248 − 3 = 765.
            return this.ClientRectangle.Width - this.splitter1.Left - this.splitter1.Width;
        }

        /// <summary>
        /// The floating schedule window. It is not an MDI child, so it is closed and messaged
        /// separately, and it is recreated whenever it has been disposed.
        /// </summary>
        private TopmostScheduleViewFm TopFm;

        #region 基础数据、课务解决、规则
        private void BaseDataMMItem_Click(object sender, EventArgs e)
        {
            // Opens the directory form as an MDI child through ExWinFm.GetSinglerMdiChildFm; the
            // two handlers below do the same with other directory types.
            ExWinFm.GetSinglerMdiChildFm(this, typeof(BaseDataDirectFm));
        }

        private void LessonMMItem_Click(object sender, EventArgs e)
        {
            ExWinFm.GetSinglerMdiChildFm(this, typeof(LessonDirectFm));
        }

        private void RuleMMItem_Click(object sender, EventArgs e)
        {
            ExWinFm.GetSinglerMdiChildFm(this, typeof(RuleDirectFm));
        }

        #endregion

        #region 方案——导出
        private void ExportMMItem_Click(object sender, EventArgs e)
        {
            // The export directory form goes through the same single-instance helper as the data
            // directories.
            ExWinFm.GetSinglerMdiChildFm(this, typeof(ExportDirectFm));
        }
        #endregion

        #region 方案——打开，新建，关闭，另存为，属性
        private void NewSolutionMMItem_Click(object sender, EventArgs e)
        {
            // Solution actions are delegated to FunctionResponse_SlnDsn with the same ids the
            // function tree uses, so menu and tree run one code path.
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Solution.NewSolution);
        }

        private void OpenSolutionMMItem_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Solution.OpenSolution);
        }

        private void CloseSolutionMMItem_Click(object sender, EventArgs e)
        {
            // Unsaved engine changes are handled first. Yes saves and then closes, No closes
            // without saving, and Cancel leaves the solution open.
            if (WinFmApp.BizLogic.ScheduleDesign.VcEngine.IsModified)
            {
                DialogResult dr = ExUI.ConfirmYesNoCancel("方案 " + WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name + " 的课表已经改变，是否保存？");
                if (dr == DialogResult.Yes) WinFmApp.BizLogic.ScheduleDesign.VcEngine.Save();
                else if (dr == DialogResult.Cancel) return;
            }

            // Closing the solution is handed to the business layer.
            WinFmApp.BizLogic.ScheduleDesign.CloseSolution();
        }

        private void SlnSaveAsMMItem_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Solution.SaveAsSolution);
        }

        private void SlnPropertyMMItem_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Solution.SolutionProperty);
        }
        #endregion

        #region 帮助_帮助
        private void HelpMMItem_Click(object sender, EventArgs e)
        {
            // Opens the help page returned by ProductSupport in the shell's default handler.
            System.Diagnostics.Process.Start(ProductSupport.GetSupportUrl("VC4", "Help"));
        }
        #endregion

        #region 方案——取消
        private void CancelMMItem_Click(object sender, EventArgs e)
        {
            // Discards the engine's unsaved changes; the menu item is enabled only while
            // SaveMMItem is.
            WinFmApp.BizLogic.ScheduleDesign.VcEngine.Cancel();
        }
        #endregion

        #region 课表——关闭
        private void CloseMMItem_Click(object sender, EventArgs e)
        {
            // Only schedule windows are closed here; directory forms such as BaseDataDirectFm are
            // left open.
            if (ActiveMdiChild is IEntityScheduleFm) ActiveMdiChild.Close();
        }

        /// <summary>
        /// Closes the floating window and every schedule child. Each child's FormClosed runs
        /// ScheduleFmFormClosed, which removes its Windows-menu item.
        /// </summary>
        private void CloseAllMMItem_Click(object sender, EventArgs e)
        {
            if (TopFm != null && !TopFm.IsDisposed) TopFm.Close();
            foreach (Form fm in this.MdiChildren) if (fm is IEntityScheduleFm) fm.Close();
            // Recomputes the enabled state after the windows are gone.
            SetControlEnabled();
        }

        private void MainFm_MdiChildActivate(object sender, EventArgs e)
        {
            // The enabled state is recomputed only when a squad schedule becomes active; other
            // children do not trigger it.
            if (ActiveMdiChild != null && ActiveMdiChild is IEntityScheduleFm && (ActiveMdiChild as IEntityScheduleFm).Entity is EnVCSquad) SetControlEnabled();
        }
        #endregion

        #region 方案——保存提示
        /// <summary>
        /// Intercepts the window-close message so the user can save first; swallowing the message
        /// keeps the form open.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // SaveAllTs.Enabled stands in for "design mode with unsaved changes", because
            // SetControlEnabled sets it to hasSolution && IsModified in design mode and to false
            // otherwise. It is only as current as the last SetControlEnabled call.
            if (m.Msg == 0x0010 && WinFmApp.BizLogic != null //关闭
                && WinFmApp.BizLogic.ScheduleDesign != null
                && WinFmApp.BizLogic.ScheduleDesign.VcEngine != null
                && this.SaveAllTs.Enabled)                                    //SlnDsn && 需要保存
            {
                DialogResult dr = ExUI.ConfirmYesNoCancel("课表被修改，是否保存？");
                if (dr == DialogResult.Yes)
                {
                    // The close goes ahead only when saving reports success; a failed save keeps
                    // the window open.
                    if (ScheduleFmComm.SaveSolution(null) == true) base.WndProc(ref m);
                }
                else if (dr == DialogResult.No)
                {
                    // No closes without saving; Cancel, below, swallows the message so the form
                    // stays open.
                    base.WndProc(ref m);
                }
                else if (dr == DialogResult.Cancel)
                { }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        #endregion

        #region 课表列表
        /// <summary>
        /// Selecting a member changes whether Open is allowed, so the enabled state is recomputed.
        /// </summary>
        private void MemberGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        /// <summary>
        /// Keeps the member grid in step with the group grid. With no current group or no open
        /// solution the member grid is unbound.
        /// </summary>
        private void GroupGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (GroupGridBind.Current == null || WinFmApp.BizLogic.ScheduleDesign.NowSolution == null)
            {
                MemberGridBind.Binding(null);
            }
            else
            {
                // Lists the members of the selected group from the engine, then re-runs the member
                // handler so OpenMMItem reflects the new rows.
                MemberGridBind.Binding(WinFmApp.BizLogic.ScheduleDesign.VcEngine.ListMember(GroupGridBind.Current));
                MemberGrid_SelectionChanged(null, null);
            }
        }

        private void MemberMenu_Opening(object sender, CancelEventArgs e)
        {
            // Suppresses the context menu when the grid has no current row, so Open always has a
            // target.
            e.Cancel = MemberGridBind.Current == null;
        }

        private void FailMenu_Opening(object sender, CancelEventArgs e)
        {
            // Same guard for the first failure grid.
            e.Cancel = FailActBind.Current == null;
        }

        /// <summary>
        /// Finds an open schedule window for the entity by runtime type and AutoId. Comparing the
        /// type keeps squad 5 and teacher 5 apart even though their ids are equal.
        /// </summary>
        private Form FindChildrenFm(ISlnEntity Ety)
        {
            foreach (Form fm in this.MdiChildren)
                if (fm is IEntityScheduleFm
                    && (fm as IEntityScheduleFm).Entity.GetType() == Ety.GetType()
                    && (fm as IEntityScheduleFm).Entity.AutoId == Ety.AutoId) return fm;
            // Null means no window shows this entity yet, and OpenScheduleFm then creates one.
            return null;
        }

        /// <summary>
        /// Reloads the group list from the engine and cascades into the member grid.
        /// </summary>
        private void RefreshGroupGrid()
        {
            // Without a solution the grids are cleared, and every schedule window is closed
            // because none has data behind it.
            if (WinFmApp.BizLogic.ScheduleDesign.NowSolution == null)
            {
                GroupGridBind.Binding(null);
                foreach (Form fm in this.MdiChildren) if (fm is IEntityScheduleFm) fm.Close();
            }
            else GroupGridBind.Binding(WinFmApp.BizLogic.ScheduleDesign.VcEngine.ListGroup());
            // Always refreshes the member grid, whichever branch ran.
            GroupGrid_SelectionChanged(null, null);
        }

        /// <summary>
        /// Rebuilds both failure lists from the engine and updates the duty tab's caption.
        /// </summary>
        private void RefreshFailActBind()
        {
            if (WinFmApp.BizLogic.ScheduleDesign.NowSolution == null)
            {
                // Empty lists rather than null are bound here, so the grids keep their columns.
                FailActBind.Binding(new List<ViewFailLsnAct>());
                TeacherFailActBind.Binding(new List<ViewFailLsnAct>());
                DutyPage.Text = "待处理任务";
            }
            else
            {
                // Flattens the container's five lists into one grid list in a fixed order, tagging
                // each entry with its FailedCause. OpenMMItem_Click later reads that tag to decide
                // which schedule to open.
                VcFailLsnActContainer container = WinFmApp.BizLogic.ScheduleDesign.VcEngine.GetFailedActList();
                List<ViewFailLsnAct> eties = new List<ViewFailLsnAct>();
                foreach (EnVCLessonActEgn act in container.TchClashActList)
                {
                    eties.Add(new ViewFailLsnAct(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, act) { FailedCause = FailedCause.TchClash });
                }
                foreach (EnVCLessonActEgn act in container.ClsrmClashActList)
                {
                    eties.Add(new ViewFailLsnAct(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, act) { FailedCause = FailedCause.ClsrmClash });
                }
                foreach (EnVCLessonActEgn act in container.EstopActList)
                {
                    eties.Add(new ViewFailLsnAct(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, act) { FailedCause = FailedCause.EstopAct });
                }
                foreach (EnVCLessonActEgn act in container.TimeIsVoidActList)
                {
                    eties.Add(new ViewFailLsnAct(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, act) { FailedCause = FailedCause.TimeIsVoidAct });
                }
                foreach (EnVCLessonActEgn act in container.DblLsnStartTimeVoidActList)
                {
                    eties.Add(new ViewFailLsnAct(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, act) { FailedCause = FailedCause.DblLsnStartTime });
                }
                FailActBind.Binding(eties);
                // The tab caption counts only this first list. For example, 3 teacher clashes and
                // 2 classroom clashes give a count of 5, whatever the teacher list holds.
                DutyPage.Text = "待处理任务(" + eties.Count + ")";

                // The teacher-side failures (MarchFail, TchTire) go to the second grid;
                // OpenMMItem_Click opens these as teacher schedules.
                VcTeacherFailActContainer teacherFailActList = WinFmApp.BizLogic.ScheduleDesign.VcEngine.GetTeacherFailActList();
                List<ViewFailLsnAct> list = new List<ViewFailLsnAct>();
                foreach (EnVCLessonActEgn act in teacherFailActList.MarchFailActList)
                {
                    list.Add(new ViewFailLsnAct(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, act) { FailedCause = FailedCause.MarchFail });
                }
                foreach (EnVCLessonActEgn act in teacherFailActList.TchTireActList)
                {
                    list.Add(new ViewFailLsnAct(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, act) { FailedCause = FailedCause.TchTire });
                }
                TeacherFailActBind.Binding(list);
            }
        }

        #endregion

        #region 排课、操作

        private void ScheduleSomeMMItem_Click(object sender, EventArgs e)
        {
            // Automatic scheduling is started through the shared function-response entry.
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Schedule.AutoSchedule);
        }

        private void PageSetMMItem_Click(object sender, EventArgs e)
        {
            // The dialog edits the shared PrintDoc instance, so the page settings carry over to
            // Print and Print Preview.
            PageSetupDialog dlg = new PageSetupDialog();
            dlg.Document = PrintDoc.GetInstance();
            dlg.ShowDialog();
        }

        private void PrintMMItem_Click(object sender, EventArgs e)
        {
            // Printing applies only to an active schedule window; other MDI children are ignored.
            if (ActiveMdiChild == null || !(ActiveMdiChild is IEntityScheduleFm)) return;
            ISlnEntity Ety = (ActiveMdiChild as IEntityScheduleFm).Entity;
            try
            {
                // Only design mode prints; in exec mode the handler does nothing.
                if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
                {
                    var DataProvider = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;

                    // Fills the shared PrintDoc with the user, the data provider, a title built
                    // from the entity's view name and a single schedule, then prints with the
                    // configured print style.
                    PrintDoc PrintDoc = PrintDoc.GetInstance();
                    PrintDoc.User = new ViewEMUser(WinFmApp.BizLogic.LoginInfo.User);
                    PrintDoc.BaseDataProvider = DataProvider;
                    PrintDoc.DocumentName = ViewEntityBuilder.GetViewEntity(DataProvider, Ety).Name + "课表";
                    PrintDoc.Schedules = new List<EntitySchedule<IViewEntity>> { ScheduleFmComm.GetPrintSchedule(Ety) };
                    PrintDoc.Config = DrawComm.ViewStyle.PrintCfg;
                    PrintDoc.Print();
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or printing is reported in a message box instead of
                // escaping the handler.
                ExUI.ShowErrInfo("打印出错, 信息: " + ex.Message);
            }
        }

        /// <summary>
        /// Same setup as PrintMMItem_Click but shown in a preview dialog; it has no exception
        /// handler.
        /// </summary>
        private void PrintPreviewMMItem_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild == null || !(ActiveMdiChild is IEntityScheduleFm)) return;
            ISlnEntity Ety = (ActiveMdiChild as IEntityScheduleFm).Entity;
            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
            {
                var DataProvider = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider;

                PrintDoc PrintDoc = PrintDoc.GetInstance();
                PrintDoc.User = new ViewEMUser(WinFmApp.BizLogic.LoginInfo.User);
                PrintDoc.BaseDataProvider = DataProvider;
                PrintDoc.DocumentName = ViewEntityBuilder.GetViewEntity(DataProvider, Ety).Name + "课表";
                PrintDoc.Schedules = new List<EntitySchedule<IViewEntity>> { ScheduleFmComm.GetPrintSchedule(Ety) };
                PrintDoc.Config = DrawComm.ViewStyle.PrintCfg;

                using PrintPreviewDialog dlg = new PrintPreviewDialog();
                dlg.Document = PrintDoc;
                dlg.ShowDialog();
            }
        }

        private void PrintSomeSqdMMItem_Click(object sender, EventArgs e)
        {
            // Batch printing of squad schedules runs only in design mode; the teacher variant
            // below follows the same rule.
            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
                FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.PrintSquad);
        }

        private void PrintSomeTchMMItem_Click(object sender, EventArgs e)
        {
            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
                FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Output.PrintTeacher);
        }

        /// <summary>
        /// Opens or activates the schedule window for an entity. New windows get a Windows-menu
        /// item that is removed when they close.
        /// </summary>
        private void OpenScheduleFm(object sender, EventArgs<ISlnEntity> e)
        {
            Form fm = FindChildrenFm(e.Value);
            if (fm != null)
            {
                // An already open window is brought to the front instead of opening a duplicate.
                fm.Activate();
            }
            else
            {
                // The window class is chosen by entity type. The entity is fetched again from its
                // manager by AutoId, so the window gets the manager's instance rather than the one
                // passed in.
                if (e.Value is EnVCSquad)
                {
                    fm = new SquadScheduleEditFm();
                    EnVCSquad Ety = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Get(e.Value.AutoId);
                    (fm as SquadScheduleEditFm).Squad = Ety;
                }
                else if (e.Value is EnVCTeacher)
                {
                    fm = new TeacherScheduleEditFm();
                    EnVCTeacher Ety = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.TeacherMng.Get(e.Value.AutoId);
                    (fm as TeacherScheduleEditFm).Teacher = Ety;
                }
                else if (e.Value is EnVCCourse)
                {
                    fm = new CourseScheduleViewFm();
                    EnVCCourse Ety = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.CourseMng.Get(e.Value.AutoId);
                    (fm as CourseScheduleViewFm).Course = Ety;
                }
                else if (e.Value is EnVCClassroom)
                {
                    fm = new ClassroomScheduleViewFm();
                    EnVCClassroom Ety = WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Get(e.Value.AutoId);
                    (fm as ClassroomScheduleViewFm).Classroom = Ety;
                }

                // Entity types other than the four above leave fm null and nothing opens.
                if (fm == null) return;

                // MdiParent must be set before Show so the window opens inside this form.
                fm.MdiParent = this;
                ViewEntityCommon viewEtyCommon = ViewEntityBuilder.GetViewEntity(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, (fm as IEntityScheduleFm).Entity);
                // The Windows-menu item is labelled with the entity's view name and carries the
                // form in Tag; WindowsItemMMenuClick and ScheduleFmFormClosed both rely on that
                // Tag.
                ToolStripItem item = new ToolStripMenuItem(viewEtyCommon.Name);
                item.Tag = fm;
                item.Click += new EventHandler(WindowsItemMMenuClick);
                fm.FormClosed += new FormClosedEventHandler(ScheduleFmFormClosed);
                WindowsMM.DropDownItems.Add(item);
                fm.Show();
            }
        }

        /// <summary>
        /// Activates the form stored in the clicked Windows-menu item's Tag.
        /// </summary>
        private void WindowsItemMMenuClick(object sender, EventArgs e)
        {
            Form fm = (sender as ToolStripMenuItem).Tag as Form;
            fm.Activate();
        }

        /// <summary>
        /// Removes the Windows-menu entry of the closed form, found by Tag identity; the loop stops
        /// at the first match.
        /// </summary>
        private void ScheduleFmFormClosed(object sender, EventArgs e)
        {
            for (int i = 0; i < WindowsMM.DropDownItems.Count; i++)
            {
                ToolStripMenuItem item = WindowsMM.DropDownItems[i] as ToolStripMenuItem;
                if (item != null && item.Tag == sender) { WindowsMM.DropDownItems.RemoveAt(i); break; }
            }

            // SetControlEnabled scans those menu items to decide whether Close All is possible, so
            // the item must be removed first.
            SetControlEnabled();
        }

        private void UserInfoMMItem_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.System.UserInfo);
        }

        private void ModifyUserInfoMMItem_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.System.ModifyUserInfo);
        }

        private void ModifyPassword_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.System.ModifyPassword);
        }

        private void AboutMMItem_Click(object sender, EventArgs e)
        {
            // Shows the about box modally.
            new AboutFm().ShowDialog();
        }

        private void TopmostScheduleMMItem_Click(object sender, EventArgs e)
        {
            // A disposed floating window cannot be shown again, so a new one is created.
            if (TopFm == null || TopFm.IsDisposed) TopFm = new TopmostScheduleViewFm();
            TopFm.Show();
            SetControlEnabled();
        }

        private void ViewConfigMMItem_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.System.ViewConfig);
        }

        /// <summary>
        /// Relabels the Windows-menu items after a solution is opened, because the same windows may
        /// now show different names. Items whose Tag is not a schedule window, such as the
        /// floating-schedule item, are skipped.
        /// </summary>
        private void RefreshWindowsItemMMenuText()
        {
            foreach (ToolStripItem item in WindowsMM.DropDownItems)
                if (item.Tag is IEntityScheduleFm)
                {
                    ViewEntityCommon viewEty = ViewEntityBuilder.GetViewEntity(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider, (item.Tag as IEntityScheduleFm).Entity);
                    item.Text = viewEty.Name;
                }
        }

        private void LockMngMMItem_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Schedule.LockActMng);
        }

        private void SaveMMItem_Click(object sender, EventArgs e)
        {
            // Saves through ScheduleFmComm; the toolbar's Save All button uses the same handler.
            ScheduleFmComm.SaveSolution(null);
        }

        private void ExpandAllTs_Click(object sender, EventArgs e)
        {
            FunctionTreeView.ExpandAll();
        }

        private void CollapseAllTs_Click(object sender, EventArgs e)
        {
            FunctionTreeView.CollapseAll();
        }

        /// <summary>
        /// Shows a hint in the status bar for the selected tab, in design mode only. Indexes follow
        /// the order the tabs were added: function tree, schedule list, duty list.
        /// </summary>
        private void MainTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The enabled state is recomputed only when the tab control raised the event.
            if (sender == MainTab) SetControlEnabled();

            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
            {
                if (MainTab.SelectedIndex == 0) MainStatusLabel.Text = "鼠标双击 <功能树> 中的有效节点，操作对应功能";
                else if (MainTab.SelectedIndex == 1) MainStatusLabel.Text = "鼠标双击 <课表列表> 中的班级、教师、课程、场地，打开对应课表";
                else if (MainTab.SelectedIndex == 2) MainStatusLabel.Text = "鼠标双击 <待处理任务> 中的条目，打开对应的班级课表";
            }
            else MainStatusLabel.Text = null;
        }

        private void ColorConfigMenuItem_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.System.ColorConfig);
        }

        /// <summary>
        /// Builds the title from the product name, the customer name in brackets and, in design
        /// mode, " -- " plus the open solution's name. Exec mode appends a fixed suffix instead.
        /// </summary>
        private void RefreshMainFmText()
        {
            string text = "终极排课4";
            if (WinFmApp.BizLogic != null && WinFmApp.BizLogic.LoginInfo != null)
            {
                text += "(" + WinFmApp.BizLogic.LoginInfo.User.CustomerName + ")";
                if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
                    text += WinFmApp.BizLogic.ScheduleDesign.NowSolution == null ? null : " -- " + WinFmApp.BizLogic.ScheduleDesign.NowSolution.Name;
                else if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionExec) text += " -- 课表执行";
            }

            this.Text = text;
        }

        /// <summary>
        /// Central handler for business-layer messages. A mode change first resets the tree and all
        /// grids and opens the home form; then the message goes to the floating window and to every
        /// MDI child that is an IUIModule; then to the handler for the current mode; the enabled
        /// state is recomputed last.
        /// </summary>
        public void UIMessageHandler(Message_UI message, object data)
        {
            if (message == Message_UI.ModeChanged)
            {
                AtVCSlnMMItem.Checked = WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign;
                AtSlnExecMMItem.Checked = WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionExec;

                ReBuildFunctionTree();
                GroupGridBind.Binding(null);
                MemberGridBind.Binding(null);
                FailActBind.Binding(null);
                TeacherFailActBind.Binding(null);
                // Opening the home form here shows the directory form that matches the new mode.
                HomeTs_Click(null, null);
            }

            // Children receive the message before this form refreshes its own grids.
            if (TopFm != null && !TopFm.IsDisposed) TopFm.UIMessageHandler(message, data);
            foreach (Form fm in this.MdiChildren)
            {
                if (fm is IUIModule) (fm as IUIModule).UIMessageHandler(message, data);
            }

            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign) UIMessageHandler_SlnDsn(message, data);
            else if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionExec) UIMessageHandler_SlnExec(message, data);

            SetControlEnabled();
        }

        /// <summary>
        /// Exec mode reacts only to ModeChanged, by renaming the duty tab and updating the title.
        /// </summary>
        private void UIMessageHandler_SlnExec(Message_UI message, object data)
        {
            if (message == Message_UI.ModeChanged)
            {
                DutyPage.Text = "待执行调代停补";
                RefreshMainFmText();
            }
        }

        /// <summary>
        /// Maps each design-mode message to the refreshes it needs; messages not listed here change
        /// nothing on this form.
        /// </summary>
        public void UIMessageHandler_SlnDsn(Message_UI message, object data)
        {
            switch (message)
            {
                case Message_UI.ModeChanged:
                case Message_UI.SolutionChanged:
                    {
                        // A mode or solution change refreshes everything and switches to the
                        // schedule list tab.
                        RefreshGroupGrid();
                        RefreshFailActBind();
                        RefreshMainFmText();
                        RefreshFunctionTree();

                        MainTab.SelectedTab = ListPage;
                        break;
                    }
                // A new solution has no groups to list yet, so only the failure lists and the
                // title are refreshed.
                case Message_UI.NewSolution:
                    {
                        RefreshFailActBind();
                        RefreshMainFmText();
                        break;
                    }
                case Message_UI.OpenSolution:
                    {
                        // On reopening, the names in the Windows menu are refreshed as well,
                        // because open windows may now show other entities.
                        RefreshGroupGrid();
                        RefreshFailActBind();
                        RefreshWindowsItemMMenuText();
                        break;
                    }
                case Message_UI.ScheduleSome:
                    {
                        // Scheduling and lock changes alter both the lists and the failures.
                        RefreshGroupGrid();
                        RefreshFailActBind();
                        break;
                    }
                case Message_UI.LockMng:
                    {
                        RefreshGroupGrid();
                        RefreshFailActBind();
                        break;
                    }
                // Recalibration changes only the failure lists.
                case Message_UI.ReCalibrationByCourse:
                    {
                        RefreshFailActBind();
                        break;
                    }
                case Message_UI.ReCalibrationByTch:
                    {
                        RefreshFailActBind();
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens the home directory form for the current mode; in None mode nothing opens.
        /// </summary>
        private void HomeTs_Click(object sender, EventArgs e)
        {
            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
                ExWinFm.GetSinglerMdiChildFm<MainDirectFm_SlnDsn>(this);
            else if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionExec)
                ExWinFm.GetSinglerMdiChildFm<MainDirectFm_SlnExec>(this);
        }

        private void AtVCSlnMMItem_Click(object sender, EventArgs e)
        {
            // Switching into design mode without an open solution goes straight on to the
            // open-solution dialog.
            WinFmApp.BizLogic.Mode = ClientBizLogicMode.SolutionDesign;
            if (WinFmApp.BizLogic.ScheduleDesign.NowSolution == null)
                ExControl.ControlClick(this.OpenSolutionMMItem);
        }

        private void AtSlnExecMMItem_Click(object sender, EventArgs e)
        {
            // Switches the business layer to exec mode.
            WinFmApp.BizLogic.Mode = ClientBizLogicMode.SolutionExec;
        }

        /// <summary>
        /// 方法功能：根据当前业务层模式设置页面控件的启用状态
        /// </summary>
        private void SetControlEnabled()
        {
            // First sets a baseline from the mode alone; in design mode the branch further down
            // then narrows it by solution state, selection and open windows.
            ClientBizLogicMode mode = WinFmApp.BizLogic.Mode;

            PrintMMItem.Enabled = mode != ClientBizLogicMode.None;
            PrintPreviewMMItem.Enabled = mode != ClientBizLogicMode.None;
            PrintSomeMMItem.Enabled = mode != ClientBizLogicMode.None;

            ProcPanel.Enabled = mode == ClientBizLogicMode.SolutionExec;
            SolutiomMMItem.Enabled = mode == ClientBizLogicMode.SolutionDesign;
            SolutiomDataMMItem.Enabled = mode == ClientBizLogicMode.SolutionDesign;
            SolutionScheduleMM.Enabled = mode == ClientBizLogicMode.SolutionDesign;
            WindowsMM.Enabled = mode != ClientBizLogicMode.None;
            HomeTs.Enabled = mode != ClientBizLogicMode.None;
            OpenTs.Enabled = mode != ClientBizLogicMode.None;
            CloseAllTs.Enabled = mode != ClientBizLogicMode.None;
            SaveAllTs.Enabled = mode == ClientBizLogicMode.SolutionDesign;
            ScheduleSomeTs.Enabled = mode == ClientBizLogicMode.SolutionDesign;
            LockMngTs.Enabled = mode == ClientBizLogicMode.SolutionDesign;

            // The floating schedule is only available in design mode with an open solution.
            if (mode == ClientBizLogicMode.None)
            {
                TopmostScheduleMMItem.Enabled = false;
                TopmostScheduleTs.Enabled = TopmostScheduleMMItem.Enabled;
            }
            else if (mode == ClientBizLogicMode.SolutionExec)
            {
                TopmostScheduleMMItem.Enabled = false;
                TopmostScheduleTs.Enabled = TopmostScheduleMMItem.Enabled;
            }
            else if (mode == ClientBizLogicMode.SolutionDesign)
            {
                // Most design commands require an open solution.
                bool hasSolution = WinFmApp.BizLogic.ScheduleDesign.NowSolution != null;

                TopmostScheduleMMItem.Enabled = hasSolution;
                TopmostScheduleTs.Enabled = TopmostScheduleMMItem.Enabled;

                IEntityScheduleFm fm = ActiveMdiChild as IEntityScheduleFm;
                bool haveChildFm = false;
                // Any Windows-menu item tagged with a schedule window means Close All has
                // something to close.
                foreach (ToolStripItem tsItem in WindowsMM.DropDownItems)
                    if (tsItem.Tag is IEntityScheduleFm) { haveChildFm = true; break; }

                PrintMMItem.Enabled = hasSolution;
                PrintPreviewMMItem.Enabled = hasSolution;
                PrintSomeMMItem.Enabled = hasSolution;

                CloseSolutionMMItem.Enabled = hasSolution;
                SlnSaveAsMMItem.Enabled = hasSolution;
                // Save, and with it Cancel and Save All, needs unsaved engine changes; WndProc
                // reads SaveAllTs.Enabled as that flag.
                SaveMMItem.Enabled = hasSolution && WinFmApp.BizLogic.ScheduleDesign.VcEngine.IsModified;
                CancelMMItem.Enabled = SaveMMItem.Enabled;
                SlnPropertyMMItem.Enabled = hasSolution;

                BaseDataMMItem.Enabled = hasSolution;
                LessonMMItem.Enabled = hasSolution;
                RuleMMItem.Enabled = hasSolution;

                // Open needs a current row in any of the three grids; OpenMMItem_Click then
                // chooses among them by tab and sender.
                OpenMMItem.Enabled = (hasSolution) && (MemberGridBind.Current != null || FailActBind.Current != null || TeacherFailActBind.Current != null);

                CloseMMItem.Enabled = hasSolution && fm != null && !(fm as Form).IsDisposed;
                // Close All is also allowed when only the floating window is open.
                CloseAllMMItem.Enabled = haveChildFm || TopFm != null && !TopFm.IsDisposed;

                ScheduleSomeMMItem.Enabled = hasSolution;
                LockLsnActManageMMItem.Enabled = hasSolution;
                ExportMMItem.Enabled = hasSolution;

                // The toolbar buttons mirror their menu items so the two never disagree.
                OpenTs.Enabled = OpenMMItem.Enabled;
                CloseAllTs.Enabled = CloseAllMMItem.Enabled;
                SaveAllTs.Enabled = SaveMMItem.Enabled;
                ScheduleSomeTs.Enabled = ScheduleSomeMMItem.Enabled;
                LockMngTs.Enabled = LockLsnActManageMMItem.Enabled;
            }
        }
        #endregion

        #region 功能树
        /// <summary>
        /// Rebuilds the function tree from the constant tree of the current mode; in None mode it
        /// stays empty.
        /// </summary>
        private void ReBuildFunctionTree()
        {
            FunctionTreeView.Nodes.Clear();

            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
            {
                ConstTreeNode tree = ConstTree<FunctionTree_SlnDsn>.GetTree();
                foreach (ConstTreeNode item in tree.Items)
                {
                    BuildFunctionTreeNode(FunctionTreeView.Nodes, item);
                }

            }
            else if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionExec)
            {
                ConstTreeNode tree = ConstTree<FunctionTree_SlnExec>.GetTree();
                foreach (ConstTreeNode item in tree.Items)
                {
                    BuildFunctionTreeNode(FunctionTreeView.Nodes, item);
                }

            }

            // The rebuilt tree starts collapsed with its first root node selected.
            if (FunctionTreeView.Nodes.Count > 0)
            {
                FunctionTreeView.CollapseAll();
                FunctionTreeView.SelectedNode = FunctionTreeView.Nodes[0];
            }
        }

        /// <summary>
        /// Recursively copies a ConstTreeNode and its children into tree nodes, keeping the source
        /// node in Tag for the double-click handler.
        /// </summary>
        private void BuildFunctionTreeNode(TreeNodeCollection treeNodeCollection, ConstTreeNode item)
        {
            TreeNode newtn = new TreeNode(item.Text);
            newtn.Tag = item;
            treeNodeCollection.Add(newtn);
            if (item.Items != null && item.Items.Count > 0)
            {
                foreach (ConstTreeNode subItem in item.Items)
                    BuildFunctionTreeNode(newtn.Nodes, subItem);
            }
        }

        /// <summary>
        /// Runs the action of a double-clicked node. Nodes with Id 0 carry no action.
        /// </summary>
        private void FunctionTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            if (node == null || !(node.Tag is ConstTreeNode)) return;
            ConstTreeNode constTreeNode = node.Tag as ConstTreeNode;
            if (constTreeNode.Id != 0)
            {
                if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
                {
                    // Scene 1 means no solution is open and 2 means one is open; IsEnabled decides
                    // for the node in that scene. Disabled nodes are ignored in design mode, while
                    // exec mode does not check them.
                    int bizScene = WinFmApp.BizLogic.ScheduleDesign.NowSolution == null ? 1 : 2;
                    if (constTreeNode.IsEnabled(bizScene))
                        FunctionResponse_SlnDsn.Response(constTreeNode.Id);
                }
                else if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionExec)
                {
                    FunctionResponse_SlnExec.Response(constTreeNode.Id);
                }
            }
        }

        /// <summary>
        /// Only design mode recolours nodes, because only there does enablement depend on the
        /// scene.
        /// </summary>
        private void RefreshFunctionTree()
        {
            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign)
            {
                int bizScene = WinFmApp.BizLogic.ScheduleDesign.NowSolution == null ? 1 : 2;
                RefreshFunctionTreeNode(FunctionTreeView.Nodes, bizScene);
            }
        }

        /// <summary>
        /// Recolours the nodes depth-first and returns whether any node in the collection is
        /// enabled. A parent counts as enabled if any descendant is, even when its own IsEnabled is
        /// false. For example, a group with one enabled child of three stays in normal text colour.
        /// </summary>
        private bool RefreshFunctionTreeNode(TreeNodeCollection treeNodeCollection, int bizScene)
        {
            bool anyEnabled = false;
            ConstTreeNode ctn;
            bool childEnabled;
            bool enabled;
            foreach (TreeNode tn in treeNodeCollection)
            {
                ctn = tn.Tag as ConstTreeNode;
                childEnabled = false;
                if (tn.Nodes != null && tn.Nodes.Count > 0) childEnabled = RefreshFunctionTreeNode(tn.Nodes, bizScene);
                enabled = childEnabled || ctn.IsEnabled(bizScene);
                if (enabled) anyEnabled = true;
                // Disabled nodes take the control colour, so they look greyed out; they are not
                // removed.
                tn.ForeColor = enabled ? SystemColors.ControlText : SystemColors.Control;
            }
            return anyEnabled;
        }

        #endregion

        #region 重新连接服务器
        private void ReloginMenuItem_Click(object sender, EventArgs e)
        {
            // Reports the result of ReLogin in a message box: Key tells success, and Text carries
            // the reason on failure.
            KeyText<bool> reloginResult = WinFmApp.BizLogic.ReLogin();
            if (reloginResult.Key) ExUI.ShowInfo("重新连接服务器成功");
            else ExUI.ShowErrInfo("重新连接服务器失败，信息：" + reloginResult.Text);
        }
        #endregion

        #region 通用菜单清单之打开管理功能
        /// <summary>
        /// Shared handler for the Open menu, the toolbar button, the context menus and grid
        /// double-clicks. What opens depends on the selected tab and on the sender.
        /// </summary>
        private void OpenMMItem_Click(object sender, EventArgs e)
        {
            if (MainTab.SelectedTab == ListPage)
            {
                // On the list tab the selected member's source entity is opened.
                if (MemberGridBind.Current != null)
                    OpenScheduleFm(sender, new EventArgs<ISlnEntity>(MemberGridBind.Current.SourceEntity));
            }
            else if (MainTab.SelectedTab == DutyPage)
            {
                // On the duty tab the teacher grid is used when the sender is its menu item or the
                // grid itself (double-click), or when the toolbar button or Open menu is used
                // while that grid has focus. Otherwise the first failure grid is used.
                bool isTchFail = (sender == this.OpenTeacherFailMMitem || sender == this.TeacherFailGrid
                    || (sender == this.OpenTs && this.TeacherFailGrid.Focused)
                    || (sender == this.OpenMMItem && this.TeacherFailGrid.Focused)
                    );
                ViewFailLsnAct failAct = isTchFail ? TeacherFailActBind.Current : FailActBind.Current;
                if (failAct == null) return;

                EnVCSquadLesson squadLesson = failAct.Value.SquadLesson;
                // Teacher-side failures open the schedule of the lesson's first teacher.
                if (failAct.FailedCause == FailedCause.TchTire
                    || failAct.FailedCause == FailedCause.MarchFail)
                {
                    OpenScheduleFm(sender, new EventArgs<ISlnEntity>(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.TryGetTeacher(squadLesson.Teacher1Id)));
                }
                else
                {
                    // Other failures open one schedule per squad of the lesson, so a lesson with
                    // two squads opens or activates two windows.
                    foreach (long id in squadLesson.EachSquadId())
                        OpenScheduleFm(sender, new EventArgs<ISlnEntity>(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.BaseDataProvider.TryGetSquad(id)));
                }
            }
        }
        #endregion
    }
}
