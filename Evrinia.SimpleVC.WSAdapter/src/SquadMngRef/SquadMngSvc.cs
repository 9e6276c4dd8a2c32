/*
 * Calls the server's squad operations over SOAP and defines EnVCSquad and its two reply pairs.
 * SquadMngAdapter is the caller and converts to and from the model.
 */
namespace Evrinia.SimpleVC.WSAdapter.SquadMngRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's SquadMngSvc.asmx: adds, modifies and removes a solution's classes.
    /// </summary>
    [WebServiceBinding(Name = "SquadMngSvcSoap", Namespace = "http://tempuri.org/")]
    public class SquadMngSvc : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public SquadMngSvc()
        {
            // The endpoint comes from the assembly settings. SquadMngAdapter calls
            // SetUriAndCookies on the proxy right after creating it.
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_SquadMngRef_SquadMngSvc;
        }

        [SoapDocumentMethod(Ns + "Add", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfEnVCSquad Add(EnVCSquad value)
        {
            // The string handed to Invoke must match the name of the method that carries the
            // SoapDocumentMethod attribute, because Invoke uses it to look up that method's
            // serialization settings.
            return (KeyTextOfEnVCSquad)this.Invoke("Add", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Remove", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Remove(EnVCSquad value)
        {
            return (KeyTextOfBoolean)this.Invoke("Remove", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Modify", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Modify(EnVCSquad value)
        {
            return (KeyTextOfBoolean)this.Invoke("Modify", new object[] { value })[0];
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCSquad
    {
        /// <summary>
        /// AutoId is 0 in a new instance. All six properties are serialized as elements named after
        /// them, so their names must match the server's.
        /// </summary>
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long GradeId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Sequence { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfEnVCSquad
    {
        public EnVCSquad Key { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// This has the same shape as the boolean reply in the other proxy namespaces, but it is a
    /// distinct type, so each adapter converts its own.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
