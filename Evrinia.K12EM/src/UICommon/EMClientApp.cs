using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Evrinia.K12EM.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// The client program's shared state: what it is, how it reaches its server, and its session.
    /// </summary>
    public static class EMClientApp
    {
        private static IConfig clientConfig;

        public static Form MainFm { get; set; }

        /// <summary>
        /// The product's name as the user sees it (the login dialog's title).
        /// </summary>
        public static string ProductInfo_ProductName { get; set; }

        public static EnClientAppInfo ClientAppInfo { get; } = new EnClientAppInfo();

        /// <summary>
        /// Whether the program restores its last mode and solution after login.
        /// </summary>
        public static bool IsAppHasScene { get; set; }

        /// <summary>
        /// Gives the business logic of the first server of the list that answers (Key null when none).
        /// </summary>
        public static Func<IList<WSUrl>, KeyText<IEMClientBizLogic>> GetClientBizLogic { get; set; }

        /// <summary>
        /// The server address that the login uses.
        /// </summary>
        internal static string ServerUrl { get; private set; }

        /// <summary>
        /// The logged-in business logic, null before login.
        /// </summary>
        public static IEMClientBizLogic ClientBizLogic { get; private set; }

        public static bool IsReloadScene
        {
            get { return IsAppHasScene && ClientBizLogic != null; }
        }

        /// <summary>
        /// Sets the product and the server: the setting clickOnceParamsKey from the command line
        /// (key=url or --key url) or the program's config file, else defaultWS. securityKey and n are unused.
        /// </summary>
        public static void ClientAppInit(string productId, string clickOnceParamsKey, string securityKey, string defaultWS, int n)
        {
            ClientAppInfo.ProductId = productId;
            // The product names the settings file.
            clientConfig = null;
            ServerUrl = ReadSetting(clickOnceParamsKey) ?? defaultWS;
        }

        private static string ReadSetting(string key)
        {
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i].StartsWith(key + "=")) return args[i].Substring(key.Length + 1);
                if (args[i] == "--" + key && i + 1 < args.Length) return args[i + 1];
            }
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// Shows the login dialog until the user logs in (true) or gives up (false).
        /// </summary>
        public static bool Login()
        {
            using (LoginFm fm = new LoginFm())
            {
                if (fm.ShowDialog() != DialogResult.OK) return false;
                ClientBizLogic = fm.BizLogic;
                return true;
            }
        }

        /// <summary>
        /// The client's own settings (window places, choices in dialogs), kept on this machine.
        /// </summary>
        public static IConfig ClientConfig
        {
            get
            {
                if (clientConfig == null)
                    clientConfig = new LocalConfig(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "Evrinia", (ClientAppInfo.ProductId ?? "K12EM") + ".client.xml"));
                return clientConfig;
            }
        }
    }
}
