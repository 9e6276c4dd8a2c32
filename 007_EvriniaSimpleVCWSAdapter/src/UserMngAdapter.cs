using TorsaRen;
using TorsaRen.Extend;
using TorsaRen.Framework.WSModelConvert;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.WSAdapter
{
    /// <summary>
    /// Wraps the user management service, converting local models to the service's proxy types and
    /// back.
    /// </summary>
    public class UserMngAdapter
    {
        #region fields

        private WSAdapterImpl ThisModule;

        private UserMngRef.UserMngSvc svc;

        #endregion fields

        #region constructor

        protected IWSModelConverter LocalRemote { get; private set; }

        internal UserMngAdapter(WSAdapterImpl thisModule)
        {
            ThisModule = thisModule;
            LocalRemote = new TorsaRen.Framework.WSModelConvert.WSModelConverterImpl();
        }

        private UserMngRef.UserMngSvc GetSvc()
        {
            // The proxy is created once on first use and reused, so the URI and cookies from
            // SetUriAndCookies are applied only at creation.
            if (svc == null)
            {
                svc = new UserMngRef.UserMngSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        #endregion constructor

        public KeyText<EnEMUser> RegisterNewUser(EnEMUser value)
        {
            // The client application info is sent with every registration so the service can tell
            // which client made the request.
            var pClientAppInfo = LocalRemote.Convert<EnClientAppInfo, UserMngRef.EnClientAppInfo>(ThisModule.ClientAppInfo);
            var pUser = LocalRemote.Convert<EnEMUser, UserMngRef.EnEMUser>(value);
            var v = GetSvc().UserRegister(pUser, pClientAppInfo);
            return LocalRemote.Convert<UserMngRef.KeyTextOfEnEMUser, KeyText<EnEMUser>>(v);
        }

        public KeyText<bool> AddUserInfoModifyRequest(EnEMUserInfoModifyRequest value)
        {
            var pValue = LocalRemote.Convert<EnEMUserInfoModifyRequest, UserMngRef.EnEMUserInfoModifyRequest>(value);
            var v = GetSvc().ModifyUserInfo(pValue);
            return LocalRemote.Convert<UserMngRef.KeyTextOfBoolean, KeyText<bool>>(v);
        }

        public KeyText<bool> ModifyUserPassword(EnEMUser user, string oldValue, string newValue)
        {
            // Only the old and new passwords are sent; the user argument is not passed, so the
            // service decides whose password changes.
            var v = GetSvc().ModifyUserPassword(oldValue, newValue);
            var result = LocalRemote.Convert<UserMngRef.KeyTextOfBoolean, KeyText<bool>>(v);
            // A reconnect (ReLogin) must log in with the new password.
            if (result.Key) ThisModule.NowPassword = newValue;
            return result;
        }

        public KeyText<System.Collections.Generic.IList<ViewEMUser>> QueryUser(TorsaRen.Framework.Criterion.WhereList where)
        {
            // The where list is flattened to a string because the service takes the query as text.
            var wS = TorsaRen.Framework.Criterion.WhereListApply.ListToString(where);
            var v = GetSvc().QueryUser(wS);
            var v2 = LocalRemote.Convert<UserMngRef.KeyTextOfListOfViewEMUser, KeyText<System.Collections.Generic.IList<ViewEMUser>>>(v);
            return v2;
        }

        public string GetUserName(string loginId)
        {
            return GetSvc().GetUserName(loginId);
        }

        internal KeyText<EnLoginResult> Login(string loginId, string password)
        {
            UserMngRef.EnLoginResult v0;
            try
            {
                var clientAppInfo = LocalRemote.Convert<EnClientAppInfo, UserMngRef.EnClientAppInfo>(ThisModule.ClientAppInfo);
                v0 = GetSvc().Login(loginId, password, clientAppInfo);
            }
            catch (System.Exception ex)
            {
                // A failed login call is returned as a null result carrying the exception message
                // instead of being thrown, so callers must check the key for null.
                return new KeyText<EnLoginResult>((EnLoginResult)null, ex.Message);
            }
            var v = LocalRemote.Convert<UserMngRef.EnLoginResult, EnLoginResult>(v0);
            return new KeyText<EnLoginResult>(v);
        }

        internal void Logout()
        {
            try
            {
                // Any failure while logging out is swallowed, so logout never throws to the
                // caller.
                GetSvc().Logout();
            }
            catch { }
        }

        internal EnServiceInfo GetServiceInfo()
        {
            var v0 = GetSvc().GetServiceInfo();
            var v = LocalRemote.Convert<UserMngRef.EnServiceInfo, EnServiceInfo>(v0);
            return v;
        }

        public KeyText<bool> AnswerMessage(Evrinia.K12EM.Model.EnEMTSMessage value)
        {
            var pValue = LocalRemote.Convert<EnEMTSMessage, UserMngRef.EnEMTSMessage>(value);
            var v = GetSvc().AnswerTSMessage(pValue);
            return LocalRemote.Convert<UserMngRef.KeyTextOfBoolean, KeyText<bool>>(v);
        }

        public void WriteVCSolutionBizLog(int userEventId, long solutionId, bool isSuccessfulEvent, string eventContent)
        {
            try
            {
                // Log writing is best effort: errors are discarded so a failed log call never
                // interrupts the caller.
                GetSvc().WriteVCSolutionBizLog(userEventId, solutionId, isSuccessfulEvent, eventContent);
            }
            catch { }
        }
    }
}
