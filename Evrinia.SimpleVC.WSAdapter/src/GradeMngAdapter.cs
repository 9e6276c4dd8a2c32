/*
 * Wraps the GradeMngSvc web service on the client for adding, removing and modifying grade
 * records. Each operation converts the local EnVCGrade into the service's generated type and calls
 * the proxy from GetSvc. It then converts the KeyText reply back to the framework's KeyText.
 * GetSvc creates the proxy on first use and has the owning WSAdapterImpl set its address and
 * cookies once.
 */
using Evrinia.SimpleVC.WSAdapter.Properties;
using TorsaRen.Framework.Criterion;

namespace Evrinia.SimpleVC.WSAdapter
{
    using System.Collections.Generic;
    using Evrinia.K12EM.Model;
    using Evrinia.SimpleVC.Model;

    public class GradeMngAdapter
    {
        private WSAdapterImpl ThisModule;
        /// <summary>
        /// Null until the first GetSvc call, then reused for every request from this adapter.
        /// </summary>
        private Evrinia.SimpleVC.WSAdapter.GradeMngRef.GradeMngSvc svc;

        private TorsaRen.Framework.WSModelConvert.IWSModelConverter localRemote;
        protected TorsaRen.Framework.WSModelConvert.IWSModelConverter LocalRemote { get => localRemote; private set => localRemote = value; }

        internal GradeMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new TorsaRen.Framework.WSModelConvert.WSModelConverterImpl();
        }

        private Evrinia.SimpleVC.WSAdapter.GradeMngRef.GradeMngSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new Evrinia.SimpleVC.WSAdapter.GradeMngRef.GradeMngSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        #region ===单表增删改等==========
        public TorsaRen.Extend.KeyText<EnVCGrade> Add(EnVCGrade value)
        {
            var nValue = LocalRemote.Convert<
                Evrinia.SimpleVC.Model.EnVCGrade,
                WSAdapter.GradeMngRef.EnVCGrade>(value);
            // Add's reply carries an EnVCGrade rather than a bool; it comes back as the service's
            // KeyTextOfEnVCGrade and is converted.
            var ret = GetSvc().Add(nValue);
            return LocalRemote.Convert<
                WSAdapter.GradeMngRef.KeyTextOfEnVCGrade, 
                TorsaRen.Extend.KeyText<EnVCGrade>>(ret);
        }

        public TorsaRen.Extend.KeyText<bool> Remove(EnVCGrade value)
        {
            var nValue = LocalRemote.Convert<
                Evrinia.SimpleVC.Model.EnVCGrade,
                WSAdapter.GradeMngRef.EnVCGrade>(value);
            // Remove sends the whole converted entity, not just an identifier.
            var ret = GetSvc().Remove(nValue);
            return LocalRemote.Convert<
                WSAdapter.GradeMngRef.KeyTextOfBoolean, 
                TorsaRen.Extend.KeyText<bool>>(ret);
        }

        public TorsaRen.Extend.KeyText<bool> Modify(EnVCGrade value)
        {
            var nValue = LocalRemote.Convert<
                Evrinia.SimpleVC.Model.EnVCGrade,
                WSAdapter.GradeMngRef.EnVCGrade>(value);
            var ret = GetSvc().Modify(nValue);
            return LocalRemote.Convert<
                WSAdapter.GradeMngRef.KeyTextOfBoolean, 
                TorsaRen.Extend.KeyText<bool>>(ret); 
        }    
    #endregion
    }
}
