using TorsaRen.Extend;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// The session part of a client's business logic that the common client shell drives.
    /// </summary>
    public interface IEMClientBizLogic
    {
        /// <summary>
        /// Logs in; Key is the result, with a null User when the server refused.
        /// </summary>
        KeyText<EnLoginResult> Login(string loginName, string password);

        /// <summary>
        /// Logs in again with the last good credentials.
        /// </summary>
        KeyText<bool> ReLogin();

        void Logout();

        /// <summary>
        /// The logged-in user, null before login.
        /// </summary>
        EnEMUser LoginUser { get; }

        KeyText<bool> AddUserInfoModifyRequest(EnEMUserInfoModifyRequest value);

        /// <summary>
        /// Changes the logged-in user's password; the server refuses a wrong old one.
        /// </summary>
        KeyText<bool> ModifyUserPassword(string oldValue, string newValue);
    }
}
