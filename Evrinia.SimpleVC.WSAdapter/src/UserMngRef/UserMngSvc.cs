namespace Evrinia.SimpleVC.WSAdapter.UserMngRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's UserMngSvc.asmx: login, session and the user's account.
    /// </summary>
    [WebServiceBinding(Name = "UserMngSvcSoap", Namespace = "http://tempuri.org/")]
    public class UserMngSvc : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public UserMngSvc()
        {
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_UserMngRef_UserMngSvc;
        }

        [SoapDocumentMethod(Ns + "Login", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EnLoginResult Login(string loginId, string password, EnClientAppInfo clientAppInfo)
        {
            return (EnLoginResult)this.Invoke("Login", new object[] { loginId, password, clientAppInfo })[0];
        }

        [SoapDocumentMethod(Ns + "Logout", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Logout()
        {
            this.Invoke("Logout", new object[0]);
        }

        [SoapDocumentMethod(Ns + "GetServiceInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EnServiceInfo GetServiceInfo()
        {
            return (EnServiceInfo)this.Invoke("GetServiceInfo", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetUserName", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetUserName(string loginId)
        {
            return (string)this.Invoke("GetUserName", new object[] { loginId })[0];
        }

        [SoapDocumentMethod(Ns + "UserRegister", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfEnEMUser UserRegister(EnEMUser user, EnClientAppInfo clientAppInfo)
        {
            return (KeyTextOfEnEMUser)this.Invoke("UserRegister", new object[] { user, clientAppInfo })[0];
        }

        [SoapDocumentMethod(Ns + "ModifyUserInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean ModifyUserInfo(EnEMUserInfoModifyRequest value)
        {
            return (KeyTextOfBoolean)this.Invoke("ModifyUserInfo", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "ModifyUserPassword", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean ModifyUserPassword(string oldValue, string newValue)
        {
            return (KeyTextOfBoolean)this.Invoke("ModifyUserPassword", new object[] { oldValue, newValue })[0];
        }

        [SoapDocumentMethod(Ns + "QueryUser", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfListOfViewEMUser QueryUser(string where)
        {
            return (KeyTextOfListOfViewEMUser)this.Invoke("QueryUser", new object[] { where })[0];
        }

        [SoapDocumentMethod(Ns + "AnswerTSMessage", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean AnswerTSMessage(EnEMTSMessage value)
        {
            return (KeyTextOfBoolean)this.Invoke("AnswerTSMessage", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "WriteVCSolutionBizLog", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void WriteVCSolutionBizLog(int userEventId, long solutionId, bool isSuccessfulEvent, string eventContent)
        {
            this.Invoke("WriteVCSolutionBizLog", new object[] { userEventId, solutionId, isSuccessfulEvent, eventContent });
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnClientAppInfo
    {
        public string ProductId { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnEMUser
    {
        public long AutoId { get; set; }
        public string LoginId { get; set; }
        public string Name { get; set; }
        public string CustomerName { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class ViewEMUser
    {
        public long AutoId { get; set; }
        public string LoginId { get; set; }
        public string Name { get; set; }
        public string CustomerName { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnLoginResult
    {
        public EnEMUser User { get; set; }
        public string Message { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnServiceInfo
    {
        public System.DateTime ServerTime { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnEMUserInfoModifyRequest
    {
        public long UserId { get; set; }
        public string Name { get; set; }
        public string CustomerName { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnEMTSMessage
    {
        public long AutoId { get; set; }
        public string Answer { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfEnEMUser
    {
        public EnEMUser Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfListOfViewEMUser
    {
        public ViewEMUser[] Key { get; set; }
        public string Text { get; set; }
    }
}
