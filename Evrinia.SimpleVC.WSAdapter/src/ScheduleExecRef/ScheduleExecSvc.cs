namespace Evrinia.SimpleVC.WSAdapter.ScheduleExecRef
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Proxy of the server's ScheduleExecSvc.asmx; the client calls none of its methods.
    /// </summary>
    [WebServiceBinding(Name = "ScheduleExecSvcSoap", Namespace = "http://tempuri.org/")]
    public class ScheduleExecSvc : SoapHttpClientProtocol
    {
        public ScheduleExecSvc()
        {
            this.Url = global::Evrinia.SimpleVC.WSAdapter.Properties.Settings.Default.Evrinia_SimpleVC_WSAdapter_ScheduleExecRef_ScheduleExecSvc;
        }
    }
}
