/*
 * Calls the server's solution operations over SOAP and defines the shapes they exchange.
 * SolutionMngAdapter converts model solutions and lesson acts into EnVCSolution and EnVCLessonAct
 * and calls a method here. It then converts the reply: a KeyTextOf pair for changes, an
 * EnVCSolution for GetSolution, and an array for QuerySolution. Each method passes its arguments
 * to Invoke in declared order and casts element 0 of the returned values.
 */
namespace Evrinia.SimpleVC.WSAdapter.SolutionMngRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's SolutionMngSvc.asmx: the user's solutions.
    /// </summary>
    [WebServiceBinding(Name = "SolutionMngSvcSoap", Namespace = "http://tempuri.org/")]
    public class SolutionMngSvc : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public SolutionMngSvc()
        {
            // The endpoint comes from the assembly settings. SolutionMngAdapter calls
            // SetUriAndCookies on the new proxy before its first use.
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_SolutionMngRef_SolutionMngSvc;
        }

        [SoapDocumentMethod(Ns + "AddSolution", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfEnVCSolution AddSolution(EnVCSolution value)
        {
            return (KeyTextOfEnVCSolution)this.Invoke("AddSolution", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "CloneSolution", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfEnVCSolution CloneSolution(EnVCSolution value, string newName, EnVCLessonAct[] transientActs)
        {
            // transientActs is sent in the third position as an array, which the adapter builds
            // from its list with LocalRemote.ToArray.
            return (KeyTextOfEnVCSolution)this.Invoke("CloneSolution", new object[] { value, newName, transientActs })[0];
        }

        [SoapDocumentMethod(Ns + "DeleteSolution", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean DeleteSolution(EnVCSolution value)
        {
            return (KeyTextOfBoolean)this.Invoke("DeleteSolution", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "ModifySolution_Schedule", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean ModifySolution_Schedule(EnVCSolution value)
        {
            return (KeyTextOfBoolean)this.Invoke("ModifySolution_Schedule", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "ModifySolution_WebPublish", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean ModifySolution_WebPublish(EnVCSolution value)
        {
            return (KeyTextOfBoolean)this.Invoke("ModifySolution_WebPublish", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "DeliverSolution", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean DeliverSolution(EnVCSolution solution, string deliverTo)
        {
            return (KeyTextOfBoolean)this.Invoke("DeliverSolution", new object[] { solution, deliverTo })[0];
        }

        [SoapDocumentMethod(Ns + "CleanUpSolution", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfListOfString CleanUpSolution(EnVCSolution value)
        {
            return (KeyTextOfListOfString)this.Invoke("CleanUpSolution", new object[] { value })[0];
        }

        [SoapDocumentMethod(Ns + "GetSolution", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EnVCSolution GetSolution(long id)
        {
            // Only the id is sent. The reply is a whole EnVCSolution, which the adapter converts
            // to the model type.
            return (EnVCSolution)this.Invoke("GetSolution", new object[] { id })[0];
        }

        [SoapDocumentMethod(Ns + "QuerySolution", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EnVCSolution[] QuerySolution(string where)
        {
            // where is the text SolutionMngAdapter builds from a WhereList with
            // WhereListApply.ListToString. LocalRemote.ToList turns the returned array into a
            // model list.
            return (EnVCSolution[])this.Invoke("QuerySolution", new object[] { where })[0];
        }
    }

    /// <summary>
    /// Enum members go on the wire by name. A new EnVCSolution has RecycleMode set to SingleWeek,
    /// the member with value 0, until something sets it.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum VcTimeRecycleMode
    {
        SingleWeek,
        DoubleWeeks,
        SDWeeks
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCSolution
    {
        /// <summary>
        /// Each property is serialized as an element named after it, so renaming any of them breaks
        /// the exchange with the server.
        /// </summary>
        public long AutoId { get; set; }
        public long UserId { get; set; }
        public string Name { get; set; }
        public VcTimeRecycleMode RecycleMode { get; set; }
        public int ActiveDays { get; set; }
        public int MornSectionCount { get; set; }
        public int ForenoonSectionCount { get; set; }
        public int AfternoonSectionCount { get; set; }
        public int EveningSectionCount { get; set; }
        public string Remark { get; set; }
        public bool IsPublished { get; set; }
        public string PublishKey { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class EnVCLessonAct
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long SquadLessonId { get; set; }
        /// <summary>
        /// In a new instance the four flags are false and TimeValue is 0. The serializer still
        /// writes them, because value-type properties have no null form to omit.
        /// </summary>
        public bool IsDblLessonAct { get; set; }
        public int TimeValue { get; set; }
        public bool IsInSchedule { get; set; }
        public bool IsFixed { get; set; }
        public bool IsLocked { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfEnVCSolution
    {
        public EnVCSolution Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfListOfString
    {
        /// <summary>
        /// Key is a string array here, unlike the single objects in the other KeyText classes. The
        /// adapter turns it into KeyText&lt;IList&lt;string&gt;&gt;.
        /// </summary>
        public string[] Key { get; set; }
        public string Text { get; set; }
    }
}
