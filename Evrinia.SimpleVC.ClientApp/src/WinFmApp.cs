/*
 * Holds application-wide services that the forms share as static properties, and builds the client
 * business logic from a list of web-service addresses. GetClientBizLogic probes each address in
 * turn through GetServerAdapter_WS and wraps the first adapter that answers in a
 * VCClientBizLogicImpl, handing it GetVcEngine as the engine factory. GetVcEngine reads BizLogic
 * when it is called, so BizLogic must be assigned before any engine is requested.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TorsaRen.Framework.GridBind;
using TorsaRen.ExcelImportExport;
using TorsaRen.Framework.Config;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

using Evrinia.K12EM.UICommon;
using Evrinia.K12EM.Model;

using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using Evrinia.SimpleVC.ClientBizLogic;

namespace Evrinia.SimpleVC.ClientApp
{
    public static class WinFmApp
    {
        #region 窗体和模块共享数据  

        /// <summary>
        /// 解决格子控件的Excel导出问题
        /// </summary>
        public static IBindToExcel BindToExcel { get; set; }

        /// <summary>
        /// Excel导出
        /// </summary>
        public static IExcelImportExport ExcelImportExport { get; set; }

        /// <summary>
        /// 窗体设计配置
        /// </summary>
        public static IConfig UserConfig { get; set; }

        /// <summary>
        /// 用户相关保存
        /// </summary>
        public static IWhereRem UserWhereRem { get; set; }

        /// <summary>
        /// JWXT引擎实例
        /// </summary>
        public static IVCClientBizLogic BizLogic { get; set; }
        
        #endregion


        #region 方案的打开与关闭

        /// <summary>
        /// 打开方案设置
        /// </summary>
        internal static EventHandler<EventArgs<ISlnEntity>> OpenScheduleFm { get; set; }

        #endregion


        #region 获取服务器访问对象

        public const string ClickOnceParamsKey_VCWSUrl = "VCWSUrl";
        public const string SecurityKey_ListServerInfo = "SimpleVC";
        public static KeyText<IEMClientBizLogic> GetClientBizLogic(IList<WSUrl> urlList)
        {
            KeyText<WSAdapterImpl> adapter = null;

            // Addresses are tried in list order and the first reachable one wins; an empty list or
            // a list where every probe fails falls through to the generic error result, and the
            // failure message for each address is not passed on.
            foreach (WSUrl wsUrl in urlList)
            {
                adapter = GetServerAdapter_WS(wsUrl.Url);
                if (adapter.Key != null)
                {
                    VCClientBizLogicImpl bizLogic = new VCClientBizLogicImpl(adapter.Key, null, new dlgGetVcEngine(GetVcEngine));
                    
                    return new KeyText<IEMClientBizLogic>(bizLogic);
                }
            }

            return new KeyText<IEMClientBizLogic>(null, "无有效的服务器地址");
        }

        private static KeyText<WSAdapterImpl> GetServerAdapter_WS(string url)
        {
            WSAdapterImpl adapter = new WSAdapterImpl(url, EMClientApp.ClientAppInfo, 60);

            // 探测服务端当前服务是否可用
            try
            {
                // The service-info call serves only as a reachability probe, and its result is
                // discarded; any exception turns into a null-key result that carries the exception
                // message.
                EnServiceInfo serviceInfo = adapter.GetServiceInfo();
            }
            catch (System.Exception E)
            {
                return new KeyText<WSAdapterImpl>(null, E.Message);
            }

            return new KeyText<WSAdapterImpl>(adapter);
        }
        #endregion

        #region AI引擎
        internal static Evrinia.SimpleVC.Model.ISlnDsnEngine GetVcEngine()
        {
            // A new engine instance is created on every call from the current BizLogic's
            // ScheduleDesign; if BizLogic is still null, this throws.
            return new Evrinia.SimpleVC.AI.Engine3.Engine3Impl(
                BizLogic.ScheduleDesign,
                null);
        }
        #endregion
    }
}
