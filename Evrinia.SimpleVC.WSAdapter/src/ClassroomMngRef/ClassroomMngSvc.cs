/*
 * Declares the SOAP client for the classroom service. The constructor takes the endpoint from the
 * assembly's settings. Each method sends its argument as a document-literal, wrapped call through
 * SoapHttpClientProtocol.Invoke and casts the first element of the returned array to its reply
 * type. ClassroomType is an enum in the service's schema namespace.
 */
namespace Evrinia.SimpleVC.WSAdapter.ClassroomMngRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's ClassroomMngSvc.asmx: adds, modifies and removes a solution's classrooms.
    /// </summary>
    [WebServiceBinding(Name = "ClassroomMngSvcSoap", Namespace = "http://tempuri.org/")]
    public class ClassroomMngSvc : SoapHttpClientProtocol
    {
        /// <summary>
        /// This constant is shared by every SoapDocumentMethod below. The SOAP action is this
        /// namespace followed by the operation name, so it must match what the service declares.
        /// </summary>
        private const string Ns = "http://tempuri.org/";

        public ClassroomMngSvc()
        {
            // The settings value is only the starting endpoint, because Url stays writable on the
            // proxy.
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_ClassroomMngRef_ClassroomMngSvc;
        }

        [SoapDocumentMethod(Ns + "Add", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfEnVCClassroom Add(EnVCClassroom value)
        {
            // Invoke returns the response's values as an array. A wrapped reply with one result
            // puts it at index 0.
            return (KeyTextOfEnVCClassroom)this.Invoke("Add", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Remove", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Remove(EnVCClassroom value)
        {
            return (KeyTextOfBoolean)this.Invoke("Remove", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Modify", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Modify(EnVCClassroom value)
        {
            return (KeyTextOfBoolean)this.Invoke("Modify", new object[] { value })[0];
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public enum ClassroomType
    {
        Plane,
        Special
    }
}
