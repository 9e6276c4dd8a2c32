/*
 * Forwards course add, remove and modify calls from the client model to the server's course SOAP
 * proxy. Each method converts the Model.EnVCCourse to the proxy type with LocalRemote, calls the
 * proxy, and converts the reply into a KeyText of the model type. The proxy is made on first use
 * and then reused.
 */
namespace Evrinia.SimpleVC.WSAdapter
{
    using TorsaRen.Extend;
    using TorsaRen.Framework.WSModelConvert;

    /// <summary>
    /// Adds, modifies and removes the courses of a solution at the server.
    /// </summary>
    public class CourseMngAdapter
    {
        private WSAdapterImpl ThisModule;
        /// <summary>
        /// Null until GetSvc first runs; after that the same proxy serves every call of this
        /// adapter.
        /// </summary>
        private CourseMngRef.CourseMngSvc svc;

        protected IWSModelConverter LocalRemote { get; private set; }

        internal CourseMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new WSModelConverterImpl();
        }

        private CourseMngRef.CourseMngSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new CourseMngRef.CourseMngSvc();
                // Runs only when the proxy is created, so URI and cookies are set once, not before
                // each call.
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        public KeyText<Model.EnVCCourse> Add(Model.EnVCCourse value)
        {
            var ret = GetSvc().Add(LocalRemote.Convert<Model.EnVCCourse, CourseMngRef.EnVCCourse>(value));
            return LocalRemote.Convert<CourseMngRef.KeyTextOfEnVCCourse, KeyText<Model.EnVCCourse>>(ret);
        }

        public KeyText<bool> Remove(Model.EnVCCourse value)
        {
            var ret = GetSvc().Remove(LocalRemote.Convert<Model.EnVCCourse, CourseMngRef.EnVCCourse>(value));
            return LocalRemote.Convert<CourseMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }

        public KeyText<bool> Modify(Model.EnVCCourse value)
        {
            var ret = GetSvc().Modify(LocalRemote.Convert<Model.EnVCCourse, CourseMngRef.EnVCCourse>(value));
            return LocalRemote.Convert<CourseMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }
    }
}
