using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The stand-in server on a free loopback port with a new data file, and a client logged in to it.
    /// </summary>
    public sealed class ServerSession : IDisposable
    {
        public const string User = "teacher", Password = "secret";

        /// <summary>
        /// One new temporary path per session, so sessions don't share data.
        /// </summary>
        private readonly string dataFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public ServerSession()
        {
            Restart();
        }

        public SimpleVC4WS2.Server Server { get; private set; }

        public WSAdapterImpl Client { get; private set; }

        public EnEMUser LoginUser { get; private set; }

        /// <summary>
        /// Starts the server anew from its data file and logs a new client in.
        /// </summary>
        public void Restart()
        {
            if (Server != null) Stop();
            // Binding port 0 lets the system pick a free loopback port; the probe is stopped at
            // once so the server can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The server's one account is built from User and Password, which the login below
            // uses.
            Server = new SimpleVC4WS2.Server(port, dataFile, new[] { User + ":" + Password + ":一中" });
            Server.Start();
            Client = Connect();
            LoginUser = Client.Login(User, Password).Key.User;
        }

        public WSAdapterImpl Connect()
        {
            return new WSAdapterImpl(Server.BaseUrl, new EnClientAppInfo { ProductId = "VC4" }, 60);
        }

        public EnVCSolution NewSolution(string name)
        {
            return Client.SolutionMng.AddSolution(new EnVCSolution { Name = name }).Key;
        }

        public DataContainerSln Packet(EnVCSolution solution)
        {
            return Client.DataPacket.GetSolutionPacket(solution.AutoId);
        }

        private void Stop()
        {
            // The client logs out while the server still runs; the server stops after.
            Client.Logout();
            Server.Stop();
        }

        public void Dispose()
        {
            Stop();
            File.Delete(dataFile);
        }
    }
}
