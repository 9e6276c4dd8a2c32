/*
 * Maps each system setting item to a function code and sends the code to the responder that fits
 * the client's current mode.
 */
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 系统设置目录; its close button goes back to the home page that opened it (MainDirectFmType).
    /// </summary>
    public partial class SystemMngDirectFm : BaseDirectFm
    {
        public SystemMngDirectFm()
        {
            InitializeComponent();
        }

        private void ItemClick(object sender, ButtonGroupEventArgs e)
        {
            int code;
            switch (e.Value)
            {
                case "查看注册信息": code = 10001; break;
                case "修改注册信息": code = 10002; break;
                case "修改口令": code = 10003; break;
                case "显示与操作习惯配置": code = 10004; break;
                case "配色": code = 10005; break;
                // Codes 10001 to 10005 follow the item order; any other text returns without a
                // call.
                default: return;
            }
            // The mode is read at click time, so the same page serves both solution execution and
            // design.
            if (WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionExec) FunctionResponse_SlnExec.Response(code);
            else FunctionResponse_SlnDsn.Response(code);
        }
    }
}
