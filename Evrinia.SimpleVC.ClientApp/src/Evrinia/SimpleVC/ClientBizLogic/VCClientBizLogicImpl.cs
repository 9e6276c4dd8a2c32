/*
 * Holds the client session over a WSAdapterImpl. Login records the returned user in LoginInfo, and
 * the user-setting calls key their server lookups by that user's AutoId. The design part is given
 * this object and the engine delegate, so it shares the same adapter and can post UI messages
 * through SendMessage, which does nothing while UI is unset. A mode change reaches the UI only
 * when the value really differs. Logout and ReLogin go straight to the adapter and leave LoginInfo
 * as it was.
 */
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.ClientBizLogic.ScheduleDesign;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    /// <summary>
    /// The client's business logic over the server adapter: the session, the user's settings, the
    /// mode, and the design and execution parts.
    /// </summary>
    public class VCClientBizLogicImpl : IVCClientBizLogic
    {
        /// <summary>
        /// Starts at None; assign through Mode so the UI hears of each change.
        /// </summary>
        private ClientBizLogicMode mode = ClientBizLogicMode.None;

        /// <summary>
        /// scheduleExec may be null while timetable execution is not available.
        /// </summary>
        public VCClientBizLogicImpl(WSAdapterImpl adapter, IScheduleExecBizLogic scheduleExec, dlgGetVcEngine getVcEngine)
        {
            Adapter = adapter;
            ScheduleExec = scheduleExec;
            // Handed this object, so the design part reaches the adapter and UI messaging through
            // it.
            ScheduleDesign = new ScheduleDesignImpl(this, getVcEngine);
        }

        internal WSAdapterImpl Adapter { get; private set; }

        /// <summary>
        /// Null until a login returns a user; UserId and ResetUserConfig dereference it without a
        /// check.
        /// </summary>
        public EnUserAndCurrentSln LoginInfo { get; private set; }

        public IScheduleDesignBizLogic ScheduleDesign { get; private set; }

        public IScheduleExecBizLogic ScheduleExec { get; private set; }

        public IUIModule UI { get; set; }

        /// <summary>
        /// Setting another mode tells the UI (ModeChanged) at once.
        /// </summary>
        public ClientBizLogicMode Mode
        {
            get { return mode; }
            set
            {
                // Setting the current mode again sends no message.
                if (mode == value) return;
                mode = value;
                SendMessage(Message_UI.ModeChanged, value);
            }
        }

        internal void SendMessage(Message_UI message, object data)
        {
            // Messages sent before UI is assigned are dropped, not queued.
            if (UI != null) UI.UIMessageHandler(message, data);
        }

        public KeyText<EnLoginResult> Login(string loginName, string password)
        {
            KeyText<EnLoginResult> result = Adapter.Login(loginName, password);
            // A failed login (no result or no user) keeps any earlier LoginInfo; a successful one
            // replaces it with a new object holding only the user.
            if (result.Key != null && result.Key.User != null)
                LoginInfo = new EnUserAndCurrentSln { User = result.Key.User };
            return result;
        }

        public KeyText<bool> ReLogin()
        {
            return Adapter.ReLogin();
        }

        public void Logout()
        {
            // LoginInfo is not cleared here, so LoginUser still returns the last user after
            // logout.
            Adapter.Logout();
        }

        /// <summary>
        /// Null-safe, unlike UserId below.
        /// </summary>
        public EnEMUser LoginUser { get { return LoginInfo == null ? null : LoginInfo.User; } }

        public KeyText<bool> AddUserInfoModifyRequest(EnEMUserInfoModifyRequest value)
        {
            return Adapter.UserMng.AddUserInfoModifyRequest(value);
        }

        public KeyText<bool> ModifyUserPassword(string oldValue, string newValue)
        {
            // Uses the logged-in user; before any login this passes null to the adapter.
            return Adapter.UserMng.ModifyUserPassword(LoginUser, oldValue, newValue);
        }

        /// <summary>
        /// Throws before a successful login; user config and remembered queries are keyed by this
        /// text, e.g. AutoId 42 gives "42".
        /// </summary>
        private string UserId { get { return LoginInfo.User.AutoId.ToString(); } }

        public IConfig GetUserConfig()
        {
            return Adapter.ConfigProvider.GetConfig(UserId);
        }

        public IWhereRem GetUserWhereRem()
        {
            return Adapter.WhereRemProvider.GetWhereRem(UserId);
        }

        public KeyText<bool> ResetUserConfig()
        {
            // Also needs a prior login, since it reads LoginInfo.User directly.
            return Adapter.ResetUserConfig(LoginInfo.User);
        }

        public string GetUserName(string loginId)
        {
            return Adapter.UserMng.GetUserName(loginId);
        }

        public void WriteVCSolutionBizLog(int userEventId, long solutionId, bool isSuccessfulEvent, string eventContent)
        {
            Adapter.UserMng.WriteVCSolutionBizLog(userEventId, solutionId, isSuccessfulEvent, eventContent);
        }
    }
}
