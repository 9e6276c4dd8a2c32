using System;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// A registered user; CustomerName is the school the account belongs to.
    /// </summary>
    [Serializable]
    public class EnEMUser
    {
        public long AutoId { get; set; }

        public string LoginId { get; set; }

        public string Name { get; set; }

        public string CustomerName { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }
    }

    /// <summary>
    /// The shown part of a user.
    /// </summary>
    [Serializable]
    public class ViewEMUser
    {
        public ViewEMUser() { }

        public ViewEMUser(EnEMUser user)
        {
            AutoId = user.AutoId;
            LoginId = user.LoginId;
            Name = user.Name;
            CustomerName = user.CustomerName;
        }

        public long AutoId { get; set; }

        public string LoginId { get; set; }

        public string Name { get; set; }

        public string CustomerName { get; set; }
    }

    /// <summary>
    /// The answer to a login: the user, or null with the reason in Message.
    /// </summary>
    [Serializable]
    public class EnLoginResult
    {
        public EnEMUser User { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// What the server tells of itself; fetching it proves the server answers.
    /// </summary>
    [Serializable]
    public class EnServiceInfo
    {
        public DateTime ServerTime { get; set; }
    }

    /// <summary>
    /// The client program that calls the server.
    /// </summary>
    [Serializable]
    public class EnClientAppInfo
    {
        public string ProductId { get; set; }
    }

    /// <summary>
    /// A user's request to change the registered details.
    /// </summary>
    [Serializable]
    public class EnEMUserInfoModifyRequest
    {
        public long UserId { get; set; }

        public string Name { get; set; }

        public string CustomerName { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }
    }

    /// <summary>
    /// A message between the user and the support service, with the user's answer.
    /// </summary>
    [Serializable]
    public class EnEMTSMessage
    {
        public long AutoId { get; set; }

        public string Answer { get; set; }
    }

    /// <summary>
    /// A server address the client may use.
    /// </summary>
    public class WSUrl
    {
        public WSUrl(string url) { Url = url; }

        public string Url { get; private set; }
    }
}
