/*
 * Wraps the UserMng web service for the adapter module. Each method converts local model objects
 * into the service's proxy types through LocalRemote, calls the proxy obtained from GetSvc, and
 * converts the reply back into local types, usually a KeyText. The owning WSAdapterImpl supplies
 * the client app info, sets the proxy's URI and cookies, and receives the new password after a
 * successful change. Login turns any exception into a KeyText holding a null result and the
 * message. Logout and WriteVCSolutionBizLog swallow exceptions, while the other calls let service
 * errors reach the caller.
 */
using TorsaRen;
using TorsaRen.Extend;
using TorsaRen.Framework.WSModelConvert;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.WSAdapter
{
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

        /// <summary>
        /// Creates the proxy lazily on first use and applies URI and cookies only at that moment,
        /// so every later call reuses the same proxy object.
        /// </summary>
        private UserMngRef.UserMngSvc GetSvc()
        {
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
            // Client app info is read from ThisModule and converted on every call, so the value
            // sent is whatever the module holds at call time.
            var pClientAppInfo = LocalRemote.Convert<EnClientAppInfo, UserMngRef.EnClientAppInfo>(ThisModule.ClientAppInfo);
            var pUser = LocalRemote.Convert<EnEMUser, UserMngRef.EnEMUser>(value);
            var ret = GetSvc().UserRegister(pUser, pClientAppInfo);
            return LocalRemote.Convert<UserMngRef.KeyTextOfEnEMUser, KeyText<EnEMUser>>(ret);
        }

        public KeyText<bool> AddUserInfoModifyRequest(EnEMUserInfoModifyRequest value)
        {
            var pValue = LocalRemote.Convert<EnEMUserInfoModifyRequest, UserMngRef.EnEMUserInfoModifyRequest>(value);
            var ret = GetSvc().ModifyUserInfo(pValue);
            return LocalRemote.Convert<UserMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }

        public KeyText<bool> ModifyUserPassword(EnEMUser user, string oldValue, string newValue)
        {
            var ret = GetSvc().ModifyUserPassword(oldValue, newValue);
            var result = LocalRemote.Convert<UserMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
            // A reconnect (ReLogin) must log in with the new password.
            if (result.Key) ThisModule.NowPassword = newValue;
            return result;
        }

        public KeyText<System.Collections.Generic.IList<ViewEMUser>> QueryUser(TorsaRen.Framework.Criterion.WhereList where)
        {
            // The service takes its filter as text, so the where list is serialized before
            // sending.
            var whereText = TorsaRen.Framework.Criterion.WhereListApply.ListToString(where);
            var ret = GetSvc().QueryUser(whereText);
            return LocalRemote.Convert<UserMngRef.KeyTextOfListOfViewEMUser, KeyText<System.Collections.Generic.IList<ViewEMUser>>>(ret);
        }

        public string GetUserName(string loginId)
        {
            return GetSvc().GetUserName(loginId);
        }

        internal KeyText<EnLoginResult> Login(string loginId, string password)
        {
            UserMngRef.EnLoginResult ret;
            try
            {
                var clientAppInfo = LocalRemote.Convert<EnClientAppInfo, UserMngRef.EnClientAppInfo>(ThisModule.ClientAppInfo);
                ret = GetSvc().Login(loginId, password, clientAppInfo);
            }
            catch (System.Exception ex)
            {
                // A failed login is reported through the return value, not by throwing: the result
                // is null and the text carries the exception message.
                return new KeyText<EnLoginResult>(null, ex.Message);
            }
            // Conversion happens outside the try, so a conversion error still throws instead of
            // becoming a failed KeyText.
            var result = LocalRemote.Convert<UserMngRef.EnLoginResult, EnLoginResult>(ret);
            return new KeyText<EnLoginResult>(result);
        }

        internal void Logout()
        {
            try
            {
                // Any error from the service during logout is ignored and never reaches the
                // caller.
                GetSvc().Logout();
            }
            catch { }
        }

        internal EnServiceInfo GetServiceInfo()
        {
            var ret = GetSvc().GetServiceInfo();
            return LocalRemote.Convert<UserMngRef.EnServiceInfo, EnServiceInfo>(ret);
        }

        public KeyText<bool> AnswerMessage(Evrinia.K12EM.Model.EnEMTSMessage value)
        {
            var pValue = LocalRemote.Convert<EnEMTSMessage, UserMngRef.EnEMTSMessage>(value);
            var ret = GetSvc().AnswerTSMessage(pValue);
            return LocalRemote.Convert<UserMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }

        public void WriteVCSolutionBizLog(int userEventId, long solutionId, bool isSuccessfulEvent, string eventContent)
        {
            try
            {
                // Failures while writing the business log are swallowed, so the caller never sees
                // an exception from this call.
                GetSvc().WriteVCSolutionBizLog(userEventId, solutionId, isSuccessfulEvent, eventContent);
            }
            catch { }
        }
    }
}
