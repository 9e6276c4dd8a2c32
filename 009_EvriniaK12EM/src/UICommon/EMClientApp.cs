using System;
using System.IO;
using Evrinia.K12EM.Model;
using TorsaRen.Framework.Config;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// The client program's shared state: what it is, and how it reaches its server.
    /// </summary>
    public static class EMClientApp
    {
        private static IConfig clientConfig;

        public static EnClientAppInfo ClientAppInfo { get; } = new EnClientAppInfo();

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
