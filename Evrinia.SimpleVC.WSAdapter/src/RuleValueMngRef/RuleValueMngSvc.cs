/*
 * Calls the server's rule-value operations over SOAP and defines the enums and classes they
 * exchange. RuleValueMngAdapter builds VcTime and VcTimeValueOfAbsRule arrays from model objects
 * and passes them with a solution id. It reads each KeyTextOfBoolean reply as a flag plus a
 * message.
 */
namespace Evrinia.SimpleVC.WSAdapter.RuleValueMngRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's RuleValueMngSvc.asmx: time rules of entities and lesson kinds, double-lesson start times.
    /// </summary>
    [WebServiceBinding(Name = "RuleValueMngSvcSoap", Namespace = "http://tempuri.org/")]
    public class RuleValueMngSvc : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public RuleValueMngSvc()
        {
            // The endpoint comes from the assembly settings. The adapter calls SetUriAndCookies on
            // the proxy right after construction, so anything that call sets comes later.
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_RuleValueMngRef_RuleValueMngSvc;
        }

        [SoapDocumentMethod(Ns + "SetDoubleLessonStartTime", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean SetDoubleLessonStartTime(long solutionId, VcTime[] values)
        {
            return (KeyTextOfBoolean)this.Invoke("SetDoubleLessonStartTime", new object[] { solutionId, values })[0];
        }

        [SoapDocumentMethod(Ns + "SetEntityRule", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean SetEntityRule(long solutionId, string entityTypeName, long entityId, VcTimeValueOfAbsRule[] values)
        {
            // Arguments go in parameter order. Invoke returns the reply's values, and index 0 is
            // the operation's return value.
            return (KeyTextOfBoolean)this.Invoke("SetEntityRule", new object[] { solutionId, entityTypeName, entityId, values })[0];
        }

        [SoapDocumentMethod(Ns + "SetLessonKindRule", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyTextOfBoolean SetLessonKindRule(long solutionId, LessonKind lessonKind, VcTimeValueOfAbsRule[] values)
        {
            return (KeyTextOfBoolean)this.Invoke("SetLessonKindRule", new object[] { solutionId, lessonKind, values })[0];
        }
    }

    /// <summary>
    /// XmlSerializer writes enum members by name. Renaming a member here breaks the exchange, while
    /// reordering changes only the numeric values seen in code.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum VcTimeDaysSection
    {
        Morn,
        Forenoon,
        Afternoon,
        Evening
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public enum AbsRule
    {
        /// <summary>
        /// A new VcTimeValueOfAbsRule has Value set to Forbid, the member with numeric value 0,
        /// until something sets it.
        /// </summary>
        Forbid,
        Avoid,
        Unfit,
        Common,
        NotAbs,
        Fit,
        Prefer,
        Best
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public enum LessonKind
    {
        Normal,
        SelfStudy
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class VcTime
    {
        /// <summary>
        /// Each property is serialized as an element named after it, so these names must match the
        /// server's. The adapter copies Day, SectionsOrder and Int32Value from the model unchanged.
        /// </summary>
        public int Day { get; set; }
        public VcTimeDaysSection Section { get; set; }
        public int SectionsOrder { get; set; }
        public int Int32Value { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class VcTimeValueOfAbsRule
    {
        public VcTime Time { get; set; }
        public AbsRule Value { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
