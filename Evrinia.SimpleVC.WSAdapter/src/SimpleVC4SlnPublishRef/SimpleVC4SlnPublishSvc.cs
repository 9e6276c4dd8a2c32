/*
 * Calls the server's two solution-publishing operations over SOAP. The first returns a string for
 * a solution id. The second takes the solution id, a publish key, a temp key and a refresh flag,
 * and returns a result kind paired with a byte array.
 */
namespace Evrinia.SimpleVC.WSAdapter.SimpleVC4SlnPublishRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Proxy of the server's SimpleVC4SlnPublishSvc.asmx: the web publishing of a solution's timetables.
    /// </summary>
    [WebServiceBinding(Name = "SimpleVC4SlnPublishSvcSoap", Namespace = "http://tempuri.org/")]
    public class SimpleVC4SlnPublishSvc : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public SimpleVC4SlnPublishSvc()
        {
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_SimpleVC4SlnPublishRef_SimpleVC4SlnPublishSvc;
        }

        [SoapDocumentMethod(Ns + "BuileWebPublishTempKey", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string BuileWebPublishTempKey(long solutionId)
        {
            // The operation name must match the server's exactly, spelling included, because it is
            // sent both in the SOAP action and as the request element.
            return (string)this.Invoke("BuileWebPublishTempKey", new object[] { solutionId })[0];
        }

        [SoapDocumentMethod(Ns + "GetSolutionDataStream_Publish", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeyValueOfVcWebPublishResultKindArrayOfByte GetSolutionDataStream_Publish(long solutionId, string publishKey, string tempKey, bool isRefreshBuf)
        {
            return (KeyValueOfVcWebPublishResultKindArrayOfByte)this.Invoke("GetSolutionDataStream_Publish", new object[] { solutionId, publishKey, tempKey, isRefreshBuf })[0];
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public enum VcWebPublishResultKind
    {
        /// <summary>
        /// Key defaults to Invalid, the member with value 0, so a reply that lacks a Key element
        /// reads as Invalid.
        /// </summary>
        Invalid,
        IsEnabled,
        NetworkIsDisable,
        ServerIsBusy,
        SolutionIdIsDisable,
        SolutionIsInternal,
        PublishKeyIsDisable,
        TempKeyIsDisable,
        OtherErr
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class KeyValueOfVcWebPublishResultKindArrayOfByte
    {
        public VcWebPublishResultKind Key { get; set; }
        /// <summary>
        /// XmlSerializer writes a byte array as base64 text. Value stays null when the reply has no
        /// Value element.
        /// </summary>
        public byte[] Value { get; set; }
    }
}
