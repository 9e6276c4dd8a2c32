/*
 * Synchronous SOAP client for the course service, and the XML shapes it exchanges. Each call sends
 * one EnVCCourse as a wrapped, literal document request whose SOAP action is the namespace
 * followed by the method name. It blocks in Invoke and casts element 0 of the returned array,
 * which holds the return value, to its reply type. The serializer maps each public property to an
 * element of the same name.
 */
namespace Evrinia.SimpleVC.WSAdapter.CourseMngRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's CourseMngSvc.asmx: adds, modifies and removes a solution's courses.
    /// </summary>
    [WebServiceBinding(Name = "CourseMngSvcSoap", Namespace = "http://tempuri.org/")]
    public class CourseMngSvc : SoapHttpClientProtocol
    {
        /// <summary>
        /// Used by every attribute here; the request, the response and the action must carry the
        /// namespace the service declares, or the server cannot match the operation.
        /// </summary>
        private const string Ns = "http://tempuri.org/";

        public CourseMngSvc()
        {
            // The default endpoint is read from the application settings at construction.
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_CourseMngRef_CourseMngSvc;
        }

        [SoapDocumentMethod(Ns + "Add", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfEnVCCourse Add(EnVCCourse value)
        {
            return (KeyTextOfEnVCCourse)this.Invoke("Add", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Remove", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Remove(EnVCCourse value)
        {
            return (KeyTextOfBoolean)this.Invoke("Remove", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Modify", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Modify(EnVCCourse value)
        {
            return (KeyTextOfBoolean)this.Invoke("Modify", new object[] { value })[0];
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCCourse
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Sequence { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfEnVCCourse
    {
        public EnVCCourse Key { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Separate from the like-named types in the other proxy namespaces; CourseMngAdapter converts
    /// this one to KeyText&lt;bool&gt;.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
