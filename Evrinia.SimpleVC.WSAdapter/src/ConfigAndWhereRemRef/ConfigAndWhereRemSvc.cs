/*
 * Declares the SOAP client for a user's settings and saved query conditions, together with the
 * data types it exchanges. Settings are strings addressed by user, section and key. Saved
 * conditions are EnWhereRemItem records addressed by user, key and name, and each carries an
 * IsDefault flag. Every method calls Invoke with document-literal, wrapped parameters, so the
 * argument names and their order must match the service's operations.
 */
namespace Evrinia.SimpleVC.WSAdapter.ConfigAndWhereRemRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's ConfigAndWhereRemSvc.asmx: a user's settings and saved query conditions.
    /// </summary>
    [WebServiceBinding(Name = "ConfigAndWhereRemSvcSoap", Namespace = "http://tempuri.org/")]
    public class ConfigAndWhereRemSvc : SoapHttpClientProtocol
    {
        /// <summary>
        /// This value is used as the SOAP action prefix and as the request and response namespace.
        /// The XmlType attributes on the data classes below repeat the same value.
        /// </summary>
        private const string Ns = "http://tempuri.org/";

        public ConfigAndWhereRemSvc()
        {
            // This proxy reads its own settings entry, separate from the classroom proxy's, so the
            // two endpoints are configured independently.
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_ConfigAndWhereRemRef_ConfigAndWhereRemSvc;
        }

        [SoapDocumentMethod(Ns + "ConfigReadString", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ConfigReadString(string userId, string section, string key)
        {
            // Casting null to string gives null, so an absent reply value passes through without
            // an exception.
            return (string)this.Invoke("ConfigReadString", new object[] { userId, section, key })[0];
        }

        [SoapDocumentMethod(Ns + "ConfigWriteString", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ConfigWriteString(string userId, string section, string key, string value)
        {
            // The cast unboxes the reply value, so a null result here would throw instead of
            // reading as false.
            return (bool)this.Invoke("ConfigWriteString", new object[] { userId, section, key, value })[0];
        }

        [SoapDocumentMethod(Ns + "ListConfigItems", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ConfigItem[] ListConfigItems(string userId)
        {
            return (ConfigItem[])this.Invoke("ListConfigItems", new object[] { userId })[0];
        }

        [SoapDocumentMethod(Ns + "SaveWhereRem", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveWhereRem(EnWhereRemItem value)
        {
            // Void operations ignore Invoke's result array. A SOAP fault from the server still
            // surfaces as a SoapException thrown by Invoke.
            this.Invoke("SaveWhereRem", new object[] { value });
        }

        [SoapDocumentMethod(Ns + "DeleteWhereRem", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DeleteWhereRem(string userId, string key, string name)
        {
            this.Invoke("DeleteWhereRem", new object[] { userId, key, name });
        }

        /// <summary>
        /// The condition is identified by the same user, key and name triple that DeleteWhereRem
        /// uses.
        /// </summary>
        [SoapDocumentMethod(Ns + "SetDefaultWhereRem", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SetDefaultWhereRem(string userId, string key, string name)
        {
            this.Invoke("SetDefaultWhereRem", new object[] { userId, key, name });
        }

        [SoapDocumentMethod(Ns + "ListWhereRemItems_User", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EnWhereRemItem[] ListWhereRemItems_User(string userId)
        {
            return (EnWhereRemItem[])this.Invoke("ListWhereRemItems_User", new object[] { userId })[0];
        }

        [SoapDocumentMethod(Ns + "ListWhereRemItems_UserKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EnWhereRemItem[] ListWhereRemItems_UserKey(string userId, string key)
        {
            return (EnWhereRemItem[])this.Invoke("ListWhereRemItems_UserKey", new object[] { userId, key })[0];
        }

        [SoapDocumentMethod(Ns + "ResetUserConfig", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean ResetUserConfig(long userId)
        {
            // Unlike the other operations, this one takes the user id as a long rather than a
            // string, so callers must pass the numeric id here.
            return (KeyTextOfBoolean)this.Invoke("ResetUserConfig", new object[] { userId })[0];
        }
    }

    /// <summary>
    /// ConfigItem has the same four fields as the arguments of ConfigWriteString. XmlSerializer
    /// maps each public read-write property to an element of the same name.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class ConfigItem
    {
        public string UserId { get; set; }
        public string Section { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// SaveWhereRem sends this record whole, while DeleteWhereRem and SetDefaultWhereRem address it
    /// by UserId, Key and Name only.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnWhereRemItem
    {
        public string UserId { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public bool IsDefault { get; set; }
        public string WhereText { get; set; }
    }

    /// <summary>
    /// This has the same shape as the KeyTextOfBoolean in ClassroomMngRef, but it is a separate
    /// type in this namespace. A reply from one proxy cannot be used where the other's is expected
    /// without a conversion.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
