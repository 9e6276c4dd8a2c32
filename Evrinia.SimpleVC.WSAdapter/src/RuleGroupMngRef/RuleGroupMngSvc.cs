/*
 * Calls the server's rule-group operations over SOAP and defines the XML shapes they exchange.
 * RuleGroupMngAdapter converts its model objects into EnVCRuleGroup and EnVCRuleGroupMember, calls
 * a method here, and converts the KeyTextOf reply back to the model. Each method hands Invoke the
 * operation name and its arguments in declared order. The serializer writes them as one wrapped
 * literal element in the shared namespace and returns the reply's values, where index 0 is the
 * return value.
 */
namespace Evrinia.SimpleVC.WSAdapter.RuleGroupMngRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's RuleGroupMngSvc.asmx: rule groups and their members.
    /// </summary>
    [WebServiceBinding(Name = "RuleGroupMngSvcSoap", Namespace = "http://tempuri.org/")]
    public class RuleGroupMngSvc : SoapHttpClientProtocol
    {
        /// <summary>
        /// This constant supplies the SOAP action prefix and both the request and response
        /// namespaces, so it must equal the namespace the server uses or the elements will not
        /// match what it expects.
        /// </summary>
        private const string Ns = "http://tempuri.org/";

        public RuleGroupMngSvc()
        {
            // The endpoint comes from the assembly settings. RuleGroupMngAdapter calls
            // SetUriAndCookies on the new proxy right after this, so anything that call sets comes
            // later.
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_RuleGroupMngRef_RuleGroupMngSvc;
        }

        [SoapDocumentMethod(Ns + "AddGroup", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfEnVCRuleGroup AddGroup(EnVCRuleGroup value)
        {
            return (KeyTextOfEnVCRuleGroup)this.Invoke("AddGroup", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "ModifyGroup", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean ModifyGroup(EnVCRuleGroup value)
        {
            return (KeyTextOfBoolean)this.Invoke("ModifyGroup", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "RemoveGroup", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean RemoveGroup(EnVCRuleGroup value)
        {
            return (KeyTextOfBoolean)this.Invoke("RemoveGroup", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "SetMembers", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean SetMembers(EnVCRuleGroup group, EnVCRuleGroupMember[] values)
        {
            // The argument order must match the parameter order, because the serializer pairs them
            // by position.
            return (KeyTextOfBoolean)this.Invoke("SetMembers", new object[] { group, values })[0];
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCRuleGroup
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string Name { get; set; }
        public string Sequence { get; set; }
        public string EntityTypeName { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCRuleGroupMember
    {
        public long SolutionId { get; set; }
        public long RuleGroupId { get; set; }
        public long MemberId { get; set; }
        public string MemberTypeName { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfEnVCRuleGroup
    {
        public EnVCRuleGroup Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
