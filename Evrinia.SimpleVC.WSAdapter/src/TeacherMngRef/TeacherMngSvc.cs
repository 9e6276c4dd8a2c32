namespace Evrinia.SimpleVC.WSAdapter.TeacherMngRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's TeacherMngSvc.asmx: adds, modifies and removes a solution's teachers.
    /// </summary>
    [WebServiceBinding(Name = "TeacherMngSvcSoap", Namespace = "http://tempuri.org/")]
    public class TeacherMngSvc : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public TeacherMngSvc()
        {
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_TeacherMngRef_TeacherMngSvc;
        }

        [SoapDocumentMethod(Ns + "Add", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfEnVCTeacher Add(EnVCTeacher value)
        {
            return (KeyTextOfEnVCTeacher)this.Invoke("Add", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Remove", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Remove(EnVCTeacher value)
        {
            return (KeyTextOfBoolean)this.Invoke("Remove", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "Modify", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean Modify(EnVCTeacher value)
        {
            return (KeyTextOfBoolean)this.Invoke("Modify", new object[] { value })[0];
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCTeacher
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string Name { get; set; }
        public string MainCourse { get; set; }
        public string Sequence { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfEnVCTeacher
    {
        public EnVCTeacher Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
