/*
 * Serves as the launch panel for solution design mode. The constructor registers button captions
 * in FormMap, and DirectBtn_Click passes a clicked button's caption to DefItemClick. The other
 * click handlers open dialogs, child forms or web pages by themselves. Most handlers read the
 * shared WinFmApp.BizLogic.ScheduleDesign state. UIMessageHandler closes the form when the mode
 * leaves SolutionDesign, and otherwise enables the solution-dependent buttons only while a
 * solution is open.
 */
using System;
using System.Windows.Forms;
using TorsaRen;
using TorsaRen.Extend;
using Evrinia.SimpleVC;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.ClientApp;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.ClientBizLogic;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    public partial class MainDirectFm_SlnDsn : Evrinia.SimpleVC.ClientApp.DirectoryFm.BaseDirectFm, IUIModule
    {
        public MainDirectFm_SlnDsn()
        {
            InitializeComponent();
            // These keys are the same strings as the designer's button Text values, so changing a
            // caption there needs the matching key changed here.
            FormMap.Add("基础数据", typeof(BaseDataDirectFm));
            FormMap.Add("课务安排", typeof(LessonDirectFm));
            FormMap.Add("规则管理", typeof(RuleDirectFm));
            FormMap.Add("课表输出", typeof(ExportDirectFm));
            FormMap.Add("系统设置", typeof(SystemMngDirectFm));
        }

        private void MainDirectFm_Load(object sender, EventArgs e)
        {
            // The close button is hidden because this panel is closed through UIMessageHandler
            // when the mode changes.
            CloseBtn.Visible = false;
        }

        public void DirectBtn_Click(object sender, EventArgs e)
        {          
            string itemName = (sender as Control).Text;
            // This caption opens a fixed web address and returns before DefItemClick.
            if (itemName == "星河工作室")
            {
                System.Diagnostics.Process.Start("http://www.vendor.example");
                return;
            }
            DefItemClick(itemName);
        }

        private void DataImportPb_Click(object sender, EventArgs e)
        {
            FunctionResponse_SlnDsn.Response(FunctionTree_SlnDsn.Lesson.GradeLessonImport);//导入课务数据（基于方案模式）
        }

        private void AutoSchedulePb_Click(object sender, EventArgs e)
        {
            using ScheduleFm scheduleFm = new ScheduleFm();
            if (scheduleFm.ShowDialog() == DialogResult.OK)
            {
                // The engine is queried only after the dialog returns OK. For example, a count of
                // 3 is appended to the error text, and 0 gives the all-correct message.
                int failActCount = WinFmApp.BizLogic.ScheduleDesign.VcEngine.GetFailedActList().FailedActCount;
                if (failActCount > 0)//如果当前课表还存在错误，则进行提示
                    ExUI.ShowErrInfo("当前课表尚存在违反规则与冲突的课节 " + failActCount);
                else
                    ExUI.ShowInfo("课表正确, 无任何违反规则与冲突的课节");
            }
        }

        private void CourseRulePb_Click(object sender, EventArgs e)
        {
            // The dialog is disposed before synchronization runs. SynchronizationClientModule is
            // called whatever the dialog result.
            using (var fm = new Evrinia.SimpleVC.ClientApp.RuleMng.CourseRuleFm()) fm.ShowDialog();
            WinFmApp.BizLogic.ScheduleDesign.SynchronizationClientModule();
        }

        private void SchedulePublishPb_Click(object sender, EventArgs e)
        {
            // This dereferences NowSolution, so it relies on the button being disabled while no
            // solution is open. An empty or null result gives the error message.
            string url = WinFmApp.BizLogic.ScheduleDesign.BuileWebPublishTempKey(WinFmApp.BizLogic.ScheduleDesign.NowSolution.AutoId);
            if (string.IsNullOrEmpty(url))
            {                
                ExUI.ShowErrInfo("获取课表预览链接失败");
            }
            else
            {
                // The page shows only saved data, so unsaved engine changes trigger this notice
                // before the browser opens.
                if (WinFmApp.BizLogic.ScheduleDesign.VcEngine.IsModified)
                    ExUI.ShowInfo("课表的改动只有在保存后才会在网页上体现");
                System.Diagnostics.Process.Start(url);
            }
        }

        private void HelpPb_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Evrinia.K12EM.Model.EMCommon.ProductSupport.GetSupportUrl("VC4","Help"));

        }

        private void ProcMngPb_Click(object sender, EventArgs e)
        {

            // UIMessageHandler closes this form when a ModeChanged message arrives with any mode
            // other than SolutionDesign.
            WinFmApp.BizLogic.Mode = ClientBizLogicMode.SolutionExec;
        }

        /// <summary>
        /// UI消息处理
        /// </summary>
        /// <param name="message"></param>
        /// <param name="data"></param>
        public void UIMessageHandler(Message_UI message, object data)
        {
            if (message == Message_UI.ModeChanged)
            {
                // The return skips the button updates below, because the form is closing.
                if (WinFmApp.BizLogic.Mode != ClientBizLogicMode.SolutionDesign)//非显示模式，关闭窗体
                {
                    this.Close();
                    return;
                }
            }
            if (message == Message_UI.ModeChanged || message == Message_UI.SolutionChanged)
            {
                // The workflow and advanced buttons depend on an open solution. They are
                // recomputed on both ModeChanged and SolutionChanged, so opening or closing a plan updates
                // them.
                this.DataImportPb.Enabled = WinFmApp.BizLogic.ScheduleDesign.NowSolution != null;
                this.CourseRulePb.Enabled = WinFmApp.BizLogic.ScheduleDesign.NowSolution != null;
                this.AutoSchedulePb.Enabled = WinFmApp.BizLogic.ScheduleDesign.NowSolution != null;
                this.SchedulePublishPb.Enabled = WinFmApp.BizLogic.ScheduleDesign.NowSolution != null;
                this.BaseDataMngPb.Enabled = WinFmApp.BizLogic.ScheduleDesign.NowSolution != null;
                this.LessonMngPb.Enabled = WinFmApp.BizLogic.ScheduleDesign.NowSolution != null;
                this.RuleMngPb.Enabled = WinFmApp.BizLogic.ScheduleDesign.NowSolution != null;
                this.ExportPb.Enabled = WinFmApp.BizLogic.ScheduleDesign.NowSolution != null;
            }
        }

        private void SystemSetupPb_Click(object sender, EventArgs e)
        {
        
            // 系统管理页面固定为一个页面
            SystemMngDirectFm smdf = ExWinFm.GetSinglerMdiChildFm<SystemMngDirectFm>(this);
            // Records which panel opened the single shared system management form.
            smdf.MainDirectFmType = this.GetType();
        }
    }
}
