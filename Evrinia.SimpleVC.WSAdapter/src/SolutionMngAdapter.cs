namespace Evrinia.SimpleVC.WSAdapter
{
    using System.Collections.Generic;
    using Evrinia.SimpleVC.WSAdapter.SolutionMngRef;
    using TorsaRen.Extend;
    using TorsaRen.Framework.Criterion;
    using TorsaRen.Framework.WSModelConvert;

    /// <summary>
    /// The server calls behind the client's solution management (ISolutionMng_Client).
    /// </summary>
    public class SolutionMngAdapter
    {
        private WSAdapterImpl ThisModule;
        private SolutionMngSvc svc;

        protected IWSModelConverter LocalRemote { get; private set; }

        internal SolutionMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            this.LocalRemote = new WSModelConverterImpl();
        }

        private SolutionMngSvc GetSvc()
        {
            if (svc == null)
            {
                svc = new SolutionMngSvc();
                ThisModule.SetUriAndCookies(svc);
            }
            return svc;
        }

        private SolutionMngRef.EnVCSolution ToRemote(Model.EnVCSolution value)
        {
            return LocalRemote.Convert<Model.EnVCSolution, SolutionMngRef.EnVCSolution>(value);
        }

        private KeyText<bool> ToLocal(KeyTextOfBoolean value)
        {
            return LocalRemote.Convert<KeyTextOfBoolean, KeyText<bool>>(value);
        }

        public KeyText<Model.EnVCSolution> AddSolution(Model.EnVCSolution value)
        {
            return LocalRemote.Convert<KeyTextOfEnVCSolution, KeyText<Model.EnVCSolution>>(GetSvc().AddSolution(ToRemote(value)));
        }

        /// <summary>
        /// Copies the solution with all its data under the new name; the passed acts replace the
        /// stored state of the same acts in the copy.
        /// </summary>
        public KeyText<Model.EnVCSolution> CloneSolution(Model.EnVCSolution value, string newName, IList<Model.EnVCLessonAct> transientActs)
        {
            var acts = LocalRemote.ToArray<Model.EnVCLessonAct, SolutionMngRef.EnVCLessonAct>(transientActs);
            var ret = GetSvc().CloneSolution(ToRemote(value), newName, acts);
            return LocalRemote.Convert<KeyTextOfEnVCSolution, KeyText<Model.EnVCSolution>>(ret);
        }

        public KeyText<bool> DeleteSolution(Model.EnVCSolution value)
        {
            return ToLocal(GetSvc().DeleteSolution(ToRemote(value)));
        }

        /// <summary>
        /// Saves the name, remark and week of the solution.
        /// </summary>
        public KeyText<bool> ModifySolution_Schedule(Model.EnVCSolution value)
        {
            return ToLocal(GetSvc().ModifySolution_Schedule(ToRemote(value)));
        }

        /// <summary>
        /// Saves whether the solution is published and its publish key.
        /// </summary>
        public KeyText<bool> ModifySolution_WebPublish(Model.EnVCSolution value)
        {
            return ToLocal(GetSvc().ModifySolution_WebPublish(ToRemote(value)));
        }

        /// <summary>
        /// Hands a copy of the solution to the user with the login id deliverTo.
        /// </summary>
        public KeyText<bool> DeliverSolution(Model.EnVCSolution solution, string deliverTo)
        {
            return ToLocal(GetSvc().DeliverSolution(ToRemote(solution), deliverTo));
        }

        /// <summary>
        /// Removes the data that refers to rows no longer there; the texts say what went.
        /// </summary>
        public KeyText<IList<string>> CleanUpSolution(Model.EnVCSolution value)
        {
            return LocalRemote.Convert<KeyTextOfListOfString, KeyText<IList<string>>>(GetSvc().CleanUpSolution(ToRemote(value)));
        }

        public Model.EnVCSolution GetSolution(long id)
        {
            return LocalRemote.Convert<SolutionMngRef.EnVCSolution, Model.EnVCSolution>(GetSvc().GetSolution(id));
        }

        /// <summary>
        /// The session user's solutions that meet the conditions; null gives all of them.
        /// </summary>
        public IList<Model.EnVCSolution> QuerySolution(WhereList where)
        {
            return LocalRemote.ToList<SolutionMngRef.EnVCSolution, Model.EnVCSolution>(GetSvc().QuerySolution(WhereListApply.ListToString(where)));
        }
    }
}
