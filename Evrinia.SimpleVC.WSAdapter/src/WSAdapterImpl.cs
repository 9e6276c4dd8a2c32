/*
 * Points a set of SOAP service adapters at one configurable server and keeps a login session
 * alive. The constructor records the target URL and the base path of the generated user-management
 * proxy, then builds each adapter around this instance. SetUriAndCookies rebases any proxy handed
 * to it onto ServiceUrl and gives it the shared cookie container. Login and ReLogin call the
 * user-management adapter and, when a user comes back, start a timer that polls GetServiceInfo;
 * Logout and EndHeartbeat stop it.
 */
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;
using System;
using System.Net;
using System.Threading;
using System.Web.Services.Protocols;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.WSAdapter
{
    public class WSAdapterImpl
    {
        public const string OnlyServerInfo = "此方法仅用于服务端";

        public string ServiceUrl { get; private set; }

        public string DesignPath { get; private set; }

        public int HeartbeatSpan { get; private set; }

        /// <summary>
        /// Current heartbeat timer, or null when none runs; each StartHeartbeat replaces it.
        /// </summary>
        Timer timer;
        /// <summary>
        /// Created on the first SetUriAndCookies call and then given to every proxy passed there,
        /// so cookies set by the login call are sent by all of them.
        /// </summary>
        protected CookieContainer Cookies;
        /// <summary>
        /// Counts consecutive failed heartbeats; a success resets it to 0.
        /// </summary>
        internal int HeartbeatErrCount;

        public WSAdapterImpl(string serviceUrl, EnClientAppInfo clientAppInfo, int heartbeatSpan = 60)
        {
            ServiceUrl = serviceUrl.FormatPath();
            this.ClientAppInfo = clientAppInfo;
            HeartbeatSpan = heartbeatSpan;
            // The default Url of a freshly built proxy gives the design-time prefix that
            // SetUriAndCookies requires on every proxy it rebases.
            DesignPath = new UserMngRef.UserMngSvc().Url.GetServicePath();
            if (string.IsNullOrEmpty(DesignPath))
                throw new Exception("UserMngSvc必须有Url");
            this.DataPacket = new DataPacketAdapter(this);
            this.UserMng = new UserMngAdapter(this);
            this.SolutionMng = new SolutionMngAdapter(this);
            this.BaseData = new BaseDataMngAdapter(this);
            this.LessonMng = new LessonMngAdapter(this);
            this.RuleValueMng = new RuleValueMngAdapter(this);
            this.RuleGroupMng = new RuleGroupMngAdapter(this);
            this.ConfigAndWhereRemAdapter = new ConfigAndWhereRemAdapter(this);
            // One adapter object serves as both the config and the where-remark provider.
            this.ConfigProvider = this.ConfigAndWhereRemAdapter;
            this.WhereRemProvider = this.ConfigAndWhereRemAdapter;
            this.SlnPublish = new SimpleVC4SlnPublishAdapter(this);
            this.ScheduleExec = new ScheduleExecAdapter(this);
        }

        internal ConfigAndWhereRemAdapter ConfigAndWhereRemAdapter { get; private set; }

        public IConfigProvider ConfigProvider { get; private set; }

        public IWhereRemProvider WhereRemProvider { get; private set; }

        public ScheduleExecAdapter ScheduleExec { get; private set; }

        public SimpleVC4SlnPublishAdapter SlnPublish { get; private set; }

        #region VirtualClassFrame

        public DataPacketAdapter DataPacket { get; private set; }

        public UserMngAdapter UserMng { get; private set; }

        public SolutionMngAdapter SolutionMng { get; private set; }

        public BaseDataMngAdapter BaseData { get; private set; }

        public LessonMngAdapter LessonMng { get; private set; }

        public RuleGroupMngAdapter RuleGroupMng { get; private set; }

        public RuleValueMngAdapter RuleValueMng { get; private set; }

        #endregion

        internal void SetUriAndCookies(SoapHttpClientProtocol ws)
        {
            if (Cookies == null)
                Cookies = new CookieContainer();
            ws.CookieContainer = Cookies;
            // Example: with DesignPath "X/" and a proxy Url "X/Lesson.asmx", the Url becomes
            // ServiceUrl + "Lesson.asmx". A proxy outside that prefix throws, though it has
            // already been given the cookie container.
            if (ws.Url.StartsWith(DesignPath))
                ws.Url = ServiceUrl + ws.Url.Substring(DesignPath.Length);
            else
                throw new Exception("引用的WebService:" + ws.Url + "与UserMngSvc不在同一目录");
        }

        internal EnClientAppInfo ClientAppInfo { get; set; }

        string nowLoginName;
        internal string NowLoginName
        {
            get { return nowLoginName; }
            set { nowLoginName = value; }
        }
        string nowPassword;
        internal string NowPassword
        {
            get { return nowPassword; }
            set { nowPassword = value; }
        }

        private void OnTimerCall(object state)
        {
            try
            {
                GetServiceInfo();
                // Resetting here means only an unbroken run of failures can stop the timer.
                HeartbeatErrCount = 0;
            }
            catch
            {
                HeartbeatErrCount++;
                // The sixth consecutive failure ends polling; a later successful login starts a
                // new timer.
                if (HeartbeatErrCount > 5)
                {
                    // The timer that called, not one that a later login started.
                    ((Timer)state).Dispose();
                }
            }
        }

        public KeyText<bool> ReLogin()
        {
            // Stops the running heartbeat before logging in again with the stored credentials.
            EndHeartbeat();
            KeyText<EnLoginResult> result = UserMng.Login(NowLoginName, NowPassword);
            if (result.Key != null && result.Key.User != null)
                StartHeartbeat();
            // True whenever a login result came back, even if it carried no user; in that case no
            // heartbeat is started.
            return new KeyText<bool>(result.Key != null, result.Text);
        }

        internal void StartHeartbeat()
        {
            // A due time of 0 sends the first heartbeat immediately, then one every HeartbeatSpan
            // seconds; 60 gives 60000 ms. The timer is handed to each call as its state.
            timer = new Timer(OnTimerCall);
            timer.Change(0, HeartbeatSpan * 1000);
        }

        internal void EndHeartbeat()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        public EnServiceInfo GetServiceInfo()
        {
            return UserMng.GetServiceInfo();
        }

        public KeyText<EnLoginResult> Login(string loginName, string password)
        {
            // Logout already ends the heartbeat and sets the timer to null, so the next call has
            // nothing left to dispose.
            Logout();
            EndHeartbeat();
            KeyText<EnLoginResult> result = UserMng.Login(loginName, password);
            // Credentials are stored only when a user is returned, so a failed login keeps the
            // previous ones for ReLogin.
            if (result.Key != null && result.Key.User != null)
            {
                NowLoginName = loginName;
                NowPassword = password;
                StartHeartbeat();
            }
            return result;
        }

        public void Logout()
        {
            EndHeartbeat();
            UserMng.Logout();
        }

        public KeyText<bool> ResetUserConfig(EnEMUser user)
        {
            // Resetting is done by the shared config adapter built in the constructor.
            return ConfigAndWhereRemAdapter.ResetUserConfig(user);
        }

    }
}
