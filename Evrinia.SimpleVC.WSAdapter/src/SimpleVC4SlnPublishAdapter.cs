/*
 * Wraps the SimpleVC4SlnPublishSvc web service on the client for publishing solutions to the web.
 * BuileWebPublishTempKey passes the solution id straight through to the service.
 * GetSolutionData_Publish receives a status kind plus a compressed byte payload, and turns them
 * into a local status and a DataContainerSln_Publish object. As in the other adapters, GetSvc
 * builds the proxy once and has the owning WSAdapterImpl set its address and cookies.
 */
namespace Evrinia.SimpleVC.WSAdapter {
    using Evrinia.SimpleVC.Model;
    using TorsaRen.Extend;

    public class SimpleVC4SlnPublishAdapter
    {
        private WSAdapterImpl ThisModule;
        private Evrinia.SimpleVC.WSAdapter.SimpleVC4SlnPublishRef.SimpleVC4SlnPublishSvc svc;

        private TorsaRen.Framework.WSModelConvert.IWSModelConverter localRemote;
        protected TorsaRen.Framework.WSModelConvert.IWSModelConverter LocalRemote { get => localRemote; private set => localRemote = value; }

        internal SimpleVC4SlnPublishAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new TorsaRen.Framework.WSModelConvert.WSModelConverterImpl();
        }

        private Evrinia.SimpleVC.WSAdapter.SimpleVC4SlnPublishRef.SimpleVC4SlnPublishSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new Evrinia.SimpleVC.WSAdapter.SimpleVC4SlnPublishRef.SimpleVC4SlnPublishSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        #region ===方案发布==========
        /// <summary>
        /// 生成web发布临时关键字
        /// </summary>
        /// <returns></returns>
        public string BuileWebPublishTempKey(long solutionId)
        {
            return GetSvc().BuileWebPublishTempKey(solutionId);
        }

        /// <summary>
        /// 获取web解决方案发布数据
        /// </summary>
        /// <param name="solutionId"></param>
        /// <param name="publishKey"></param>
        /// <returns></returns>
        public KeyValue<VcWebPublishResultKind, DataContainerSln_Publish> GetSolutionData_Publish(long solutionId, string publishKey, string tempKey, bool isRefreshBuf)
        {
            WSAdapter.SimpleVC4SlnPublishRef.KeyValueOfVcWebPublishResultKindArrayOfByte reply = null;
            try
            {
                // Any exception from here on ends in the catch and yields OtherErr with no data.
                // This includes a failed call, a null reply whose Key is read, and failed
                // deserialization.
                reply = GetSvc().GetSolutionDataStream_Publish(solutionId, publishKey, tempKey, isRefreshBuf);
                if (reply.Key == WSAdapter.SimpleVC4SlnPublishRef.VcWebPublishResultKind.IsEnabled)
                {
                    // ExGZip decompresses and deserializes the bytes. If the object is of another
                    // type, the as cast leaves data null, and the result is still reported as
                    // IsEnabled.
                    var data = ExGZip.DeserializeObject(reply.Value) as DataContainerSln_Publish;
                    return new KeyValue<VcWebPublishResultKind, DataContainerSln_Publish>(VcWebPublishResultKind.IsEnabled, data);
                }
                else
                    reply = new WSAdapter.SimpleVC4SlnPublishRef.KeyValueOfVcWebPublishResultKindArrayOfByte() { Key = reply.Key };
            }
            catch
            {
                return new KeyValue<VcWebPublishResultKind, DataContainerSln_Publish>(VcWebPublishResultKind.OtherErr, null);
            }
            // For every non-enabled kind, the reply was rebuilt with only its Key, so its Value is
            // null here. The service enum is mapped by ConvertEnum to the local kind and paired
            // with null data.
            if (reply.Value == null || reply.Key != WSAdapter.SimpleVC4SlnPublishRef.VcWebPublishResultKind.IsEnabled)
                return new KeyValue<VcWebPublishResultKind, DataContainerSln_Publish>(LocalRemote.ConvertEnum<WSAdapter.SimpleVC4SlnPublishRef.VcWebPublishResultKind, VcWebPublishResultKind>(reply.Key), null);
            else
            {
                return LocalRemote.Convert<WSAdapter.SimpleVC4SlnPublishRef.KeyValueOfVcWebPublishResultKindArrayOfByte, KeyValue<VcWebPublishResultKind, DataContainerSln_Publish>>(reply);
            }
        }
        #endregion
    }
}
