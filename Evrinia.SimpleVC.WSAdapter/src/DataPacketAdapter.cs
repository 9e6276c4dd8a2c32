namespace Evrinia.SimpleVC.WSAdapter
{
    using System.Collections.Generic;
    using Evrinia.SimpleVC.Model;
    using TorsaRen.Extend;

    /// <summary>
    /// The bulk reads: all data of one solution in one call, and a user's settings and saved query
    /// conditions.
    /// </summary>
    public class DataPacketAdapter
    {
        private WSAdapterImpl ThisModule;
        private Evrinia.SimpleVC.WSAdapter.DataPacketRef.DataPacketSvc svc;

        internal DataPacketAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
        }

        private Evrinia.SimpleVC.WSAdapter.DataPacketRef.DataPacketSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new Evrinia.SimpleVC.WSAdapter.DataPacketRef.DataPacketSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        /// <summary>
        /// The solution with its base data, lessons, acts, head teachers, groups and rules.
        /// </summary>
        public DataContainerSln GetSolutionPacket(long solutionId)
        {
            return ExGZip.DeserializeObject(GetSvc().GetSolutionPacket(solutionId)) as DataContainerSln;
        }

        public IList<TorsaRen.Framework.Config.ConfigItem> ListConfigItems(string userId)
        {
            return ThisModule.ConfigAndWhereRemAdapter.ListConfigItems(userId);
        }

        public IList<TorsaRen.Framework.Criterion.WhereRemItem> ListWhereRemItems(string userId)
        {
            return ThisModule.ConfigAndWhereRemAdapter.ListWhereRemItems(userId);
        }
    }
}
