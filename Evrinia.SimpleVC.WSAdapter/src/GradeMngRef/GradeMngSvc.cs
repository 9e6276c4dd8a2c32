/*
 * Synchronous SOAP client for the grade service, built the same way as the course proxy: one
 * EnVCGrade per call, a wrapped literal request whose action is the namespace plus the method
 * name, and element 0 of Invoke's result cast to the reply type. Add answers with a KeyText
 * holding an EnVCGrade, while Remove and Modify answer with a bool and a text.
 */
namespace Evrinia.SimpleVC.WSAdapter.GradeMngRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's GradeMngSvc.asmx: adds, modifies and removes a solution's grades.
    /// </summary>
    [WebServiceBinding(Name = "GradeMngSvcSoap", Namespace = "http://tempuri.org/")]
    public class GradeMngSvc : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public GradeMngSvc()
        {
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_GradeMngRef_GradeMngSvc;
        }

        [SoapDocumentMethod(Ns + "Add", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfEnVCGrade Add(EnVCGrade value)
        {
            return (KeyTextOfEnVCGrade)this.Invoke("Add", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Remove", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Remove(EnVCGrade value)
        {
            // A SOAP fault or a transport error is thrown from Invoke rather than returned as a
            // false Key.
            return (KeyTextOfBoolean)this.Invoke("Remove", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Modify", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Modify(EnVCGrade value)
        {
            return (KeyTextOfBoolean)this.Invoke("Modify", new object[] { value })[0];
        }
    }

    /// <summary>
    /// XmlSerializer needs the public parameterless constructor and the read-write properties this
    /// class has; a read-only property would be left out of the request.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCGrade
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string Name { get; set; }
        public string Sequence { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfEnVCGrade
    {
        public EnVCGrade Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
