/*
 * Wraps the ClassroomMngRef SOAP proxy for callers that work with Model.EnVCClassroom. Each call
 * converts the model entity to the proxy's type, invokes the service, and converts the key-text
 * reply back to a KeyText. The proxy is made on first use and then reused, so creation and setup
 * happen once per adapter.
 */
namespace Evrinia.SimpleVC.WSAdapter
{
    using TorsaRen.Extend;
    using TorsaRen.Framework.WSModelConvert;

    /// <summary>
    /// Adds, modifies and removes the classrooms of a solution at the server.
    /// </summary>
    public class ClassroomMngAdapter
    {
        private WSAdapterImpl ThisModule;
        private ClassroomMngRef.ClassroomMngSvc svc;

        protected IWSModelConverter LocalRemote { get; private set; }

        internal ClassroomMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new WSModelConverterImpl();
        }

        /// <summary>
        /// Builds the proxy on the first call and passes it to the module's SetUriAndCookies before
        /// keeping it, so every later call goes through the same prepared proxy.
        /// </summary>
        private ClassroomMngRef.ClassroomMngSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new ClassroomMngRef.ClassroomMngSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        public KeyText<Model.EnVCClassroom> Add(Model.EnVCClassroom value)
        {
            var ret = GetSvc().Add(LocalRemote.Convert<Model.EnVCClassroom, ClassroomMngRef.EnVCClassroom>(value));
            return LocalRemote.Convert<ClassroomMngRef.KeyTextOfEnVCClassroom, KeyText<Model.EnVCClassroom>>(ret);
        }

        /// <summary>
        /// Follows the same convert, invoke, convert path as Add; the reply is the proxy's
        /// KeyTextOfBoolean, which is converted to KeyText&lt;bool&gt;. Modify works the same way.
        /// </summary>
        public KeyText<bool> Remove(Model.EnVCClassroom value)
        {
            var ret = GetSvc().Remove(LocalRemote.Convert<Model.EnVCClassroom, ClassroomMngRef.EnVCClassroom>(value));
            return LocalRemote.Convert<ClassroomMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }

        public KeyText<bool> Modify(Model.EnVCClassroom value)
        {
            var ret = GetSvc().Modify(LocalRemote.Convert<Model.EnVCClassroom, ClassroomMngRef.EnVCClassroom>(value));
            return LocalRemote.Convert<ClassroomMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
        }
    }
}
