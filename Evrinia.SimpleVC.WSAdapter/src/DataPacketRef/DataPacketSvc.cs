/*
 * SOAP client for the call that returns one solution as a byte array, which the XML carries as
 * base64. DataPacketAdapter turns the bytes into a DataContainerSln with ExGZip. The endpoint
 * comes from settings, and the call blocks until the whole reply arrives.
 */
namespace Evrinia.SimpleVC.WSAdapter.DataPacketRef
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Proxy of the server's DataPacketSvc.asmx: all data of one solution in one call.
    /// </summary>
    [WebServiceBinding(Name = "DataPacketSvcSoap", Namespace = "http://tempuri.org/")]
    public class DataPacketSvc : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public DataPacketSvc()
        {
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_DataPacketRef_DataPacketSvc;
        }

        [SoapDocumentMethod(Ns + "GetSolutionPacket", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetSolutionPacket(long solutionId)
        {
            return (byte[])this.Invoke("GetSolutionPacket", new object[] { solutionId })[0];
        }
    }
}
