/*
 * Turns the client's squad add, modify and remove requests into calls on SquadMngSvc. Each method
 * converts the model EnVCSquad to the wire type through LocalRemote, calls the proxy, and converts
 * the KeyText reply back.
 */
namespace Evrinia.SimpleVC.WSAdapter
{
    using TorsaRen.Extend;
    using TorsaRen.Framework.WSModelConvert;

    /// <summary>
    /// Adds, modifies and removes the classes of a solution at the server.
    /// </summary>
    public class SquadMngAdapter
    {
        private WSAdapterImpl ThisModule;
        private SquadMngRef.SquadMngSvc svc;

        protected IWSModelConverter LocalRemote { get; private set; }

        internal SquadMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new WSModelConverterImpl();
        }

        /// <summary>
        /// The proxy is made on the first call and configured once by ThisModule. Every later call
        /// reuses the same proxy and its settings.
        /// </summary>
        private SquadMngRef.SquadMngSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new SquadMngRef.SquadMngSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        public KeyText<Model.EnVCSquad> Add(Model.EnVCSquad value)
        {
            var ret = GetSvc().Add(LocalRemote.Convert<Model.EnVCSquad, SquadMngRef.EnVCSquad>(value));
            // Add's reply carries an EnVCSquad instead of a bool, so it converts to
            // KeyText<Model.EnVCSquad>. Remove and Modify return KeyText<bool>.
            return LocalRemote.Convert<SquadMngRef.KeyTextOfEnVCSquad, KeyText<Model.EnVCSquad>>(ret);
        }

        public KeyText<bool> Remove(Model.EnVCSquad value)
        {
            var ret = GetSvc().Remove(LocalRemote.Convert<Model.EnVCSquad, SquadMngRef.EnVCSquad>(value));
            return LocalRemote.Convert<SquadMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }

        public KeyText<bool> Modify(Model.EnVCSquad value)
        {
            var ret = GetSvc().Modify(LocalRemote.Convert<Model.EnVCSquad, SquadMngRef.EnVCSquad>(value));
            return LocalRemote.Convert<SquadMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }
    }
}
