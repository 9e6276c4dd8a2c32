/*
 * Implements the framework's configuration and saved-query-condition provider interfaces on the
 * client by forwarding each call to the ConfigAndWhereRemSvc web service. Arguments and replies
 * cross between framework model types and the service's generated types through the converter held
 * in LocalRemote. Every remote call goes through GetSvc, which builds the proxy once and has the
 * owning WSAdapterImpl set its address and cookies before first use. GetConfig and GetWhereRem
 * load their starting items from the module's DataPacket adapter rather than from this service.
 * They pass this adapter and the userId into the ConfigImpl or WhereRemImpl that the returned
 * buffer wraps.
 */
namespace Evrinia.SimpleVC.WSAdapter {
    using System.Collections.Generic;
    using TorsaRen.Extend;
    using Evrinia.K12EM.Model;

    internal class ConfigAndWhereRemAdapter: TorsaRen.Framework.Config.IConfigProvider,TorsaRen.Framework.Criterion.IWhereRemProvider {
        /// <summary>
        /// Owning module; it supplies the service address and cookies in GetSvc, and the DataPacket
        /// adapter used by GetConfig and GetWhereRem.
        /// </summary>
        private WSAdapterImpl ThisModule;
        /// <summary>
        /// Cached service proxy, null until the first GetSvc call; the same instance then serves
        /// every later call from this adapter.
        /// </summary>
        private Evrinia.SimpleVC.WSAdapter.ConfigAndWhereRemRef.ConfigAndWhereRemSvc svc;

        private TorsaRen.Framework.WSModelConvert.IWSModelConverter localRemote;
        protected TorsaRen.Framework.WSModelConvert.IWSModelConverter LocalRemote { get => localRemote; private set => localRemote = value; }

        internal ConfigAndWhereRemAdapter(WSAdapterImpl thisModule) {
            this.ThisModule = thisModule;
            this.LocalRemote = new TorsaRen.Framework.WSModelConvert.WSModelConverterImpl();
        }

        private Evrinia.SimpleVC.WSAdapter.ConfigAndWhereRemRef.ConfigAndWhereRemSvc GetSvc() {
            if (svc == null) {
                svc = new Evrinia.SimpleVC.WSAdapter.ConfigAndWhereRemRef.ConfigAndWhereRemSvc();
                // SetUriAndCookies runs before the proxy is first returned, so even the first
                // request carries the module's address and cookies.
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }
        
        #region ===配置设置接口实现==========
        /// <summary>
        /// 按指定userId的Section、Key，读取配置数据
        /// </summary>
        public string ReadString(string userId, string section, string key, string defValue) {
           // Only a null reply falls back to defValue; an empty string from the service is
           // returned as is. For example, a null reply with defValue "1" yields "1".
           return GetSvc().ConfigReadString(userId,section,key) ?? defValue;
        }

        /// <summary>
        /// 按指定userId的Section、Key，读取配置数据
        /// </summary>
        public string LoadString(string userId, string section, string key, string defValue, string remark) {
            // Makes the same call as ReadString; remark is not sent to the service.
            return GetSvc().ConfigReadString(userId, section, key) ?? defValue;
        }

        /// <summary>
        /// 按指定userId的Section、Key，写入配置数据，有替换
        /// </summary>
        public bool WriteString(string userId, string section, string key, string value, string remark) {
            // Returns the service's bool reply unchanged; remark is not passed on.
            return GetSvc().ConfigWriteString(userId,section,key,value);
        }
        #endregion
        #region ===查询条件接口实现===========
        /// <summary>
        /// 添加或修改一个查询条件项
        /// </summary>
        public void Save(string userId, TorsaRen.Framework.Criterion.WhereRemItem value) {
            // ToEntity gives the framework entity, which the converter copies into the service's
            // generated EnWhereRemItem type.
            var wrItem = LocalRemote.Convert<TorsaRen.Framework.Criterion.EnWhereRemItem, Evrinia.SimpleVC.WSAdapter.ConfigAndWhereRemRef.EnWhereRemItem>(value.ToEntity());
            // The userId argument overwrites whatever UserId the converted item carried, so the
            // item is saved under the caller's user.
            wrItem.UserId = userId;
            GetSvc().SaveWhereRem(wrItem);
        }

        /// <summary>
        /// 删除一个指定的查询条件项
        /// </summary>
        public void Delete(string userId, string key, string name) {
             GetSvc().DeleteWhereRem(userId,key,name);
        }

        /// <summary>
        /// 设置指定的查询条件项为默认项
        /// </summary>
        public void SetDefault(string userId, string key, string name) {
            GetSvc().SetDefaultWhereRem(userId,key,name);
        }

        /// <summary>
        /// 将一组配置项，加载到一个配置对象中
        /// </summary>
        public TorsaRen.Framework.Config.IConfig GetConfig(string userId) {
            var configBuf = new TorsaRen.Framework.Config.ConfigBuf(new TorsaRen.Framework.Config.ConfigImpl(this, userId));
            // The starting items come from the DataPacket adapter, not from this class's own
            // ListConfigItems.
            var items = ThisModule.DataPacket.ListConfigItems(userId);
            configBuf.LoadItems(items);
            return configBuf;
        }

        /// <summary>
        /// 将指定查询条件项，加载到一个查询条件容器中
        /// </summary>
        public TorsaRen.Framework.Criterion.IWhereRem GetWhereRem(string userId) {
            var wrBuf = new TorsaRen.Framework.Criterion.WhereRemBuf(new TorsaRen.Framework.Criterion.WhereRemImpl(this, userId));
            // Like GetConfig, this loads its items through the DataPacket adapter, not through
            // this class's ListWhereRemItems.
            var items = ThisModule.DataPacket.ListWhereRemItems(userId);
            wrBuf.LoadItems(items);
            return wrBuf;
        }
        #endregion
        #region ===其他==========
        public IList<TorsaRen.Framework.Config.ConfigItem> ListConfigItems(string userId) {
            var items = GetSvc().ListConfigItems(userId);
            return LocalRemote.ToList<Evrinia.SimpleVC.WSAdapter.ConfigAndWhereRemRef.ConfigItem, TorsaRen.Framework.Config.ConfigItem>(items);
        }

        public IList<TorsaRen.Framework.Criterion.WhereRemItem> ListWhereRemItems(string userId) {
            var items = GetSvc().ListWhereRemItems_User(userId);
            var results = new List<TorsaRen.Framework.Criterion.WhereRemItem>();
            // Each service item is first converted to the framework entity and then wrapped in a
            // WhereRemItem.
            foreach (var item in LocalRemote.ToList<Evrinia.SimpleVC.WSAdapter.ConfigAndWhereRemRef.EnWhereRemItem, TorsaRen.Framework.Criterion.EnWhereRemItem>(items))
            {
                results.Add(new TorsaRen.Framework.Criterion.WhereRemItem(item));
            }
            return results;
        }

        public IList<TorsaRen.Framework.Criterion.WhereRemItem> ListWhereRemItems(string userId, string key) {
            // Uses the same conversion as the user-only overload, but the service call is made
            // with both userId and key.
            var items = GetSvc().ListWhereRemItems_UserKey(userId,key);
            var results = new List<TorsaRen.Framework.Criterion.WhereRemItem>();
            foreach (var item in LocalRemote.ToList<Evrinia.SimpleVC.WSAdapter.ConfigAndWhereRemRef.EnWhereRemItem, TorsaRen.Framework.Criterion.EnWhereRemItem>(items))
            {
                results.Add(new TorsaRen.Framework.Criterion.WhereRemItem(item));
            }
            return results;
        }

        /// <summary>
        /// This and the next three members always throw System.Exception with a message that they
        /// are for server use only, so client code must not call them.
        /// </summary>
        public bool CloneConfig(string sourceUserId, string targetUserId) { throw new System.Exception("此方法仅用于服务端"); }

        public void ClearWhereRem(string userId) { throw new System.Exception("此方法仅用于服务端"); }

        public void ClearConfig(string userId) { throw new System.Exception("此方法仅用于服务端"); }

        public int GetItemsCount(string userId) { throw new System.Exception("此方法仅用于服务端"); }

        public KeyText<bool> ResetUserConfig(EnEMUser user) {
            // Only the user's AutoId is sent. The service's KeyTextOfBoolean reply is converted to
            // the framework's KeyText<bool>.
            var ret = GetSvc().ResetUserConfig(user.AutoId);
            return LocalRemote.Convert<WSAdapter.ConfigAndWhereRemRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }
        #endregion
    }
}
