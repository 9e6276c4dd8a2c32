using Evrinia.SimpleVC.ClientBizLogic.Cached;
using Evrinia.SimpleVC.ClientBizLogic.ScheduleDesign.BaseDataMng;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic.ScheduleDesign
{
    /// <summary>
    /// Solution design: the open solution, its cached data and managers, and its engine. As an
    /// IUIModule it passes the engine's messages on to the UI.
    /// </summary>
    public class ScheduleDesignImpl : IScheduleDesignBizLogic, IUIModule
    {
        private readonly VCClientBizLogicImpl owner;
        private readonly dlgGetVcEngine getVcEngine;

        public ScheduleDesignImpl(VCClientBizLogicImpl owner, dlgGetVcEngine getVcEngine)
        {
            this.owner = owner;
            this.getVcEngine = getVcEngine;
            SolutionMng = new SolutionMng(this);
            BaseDataMng = new BaseDataMngImpl(this);
            LessonMng = new LessonMng(this);
            RuleValueMng = new RuleValueMng(this);
            RuleGroupMng = new RuleGroupMng(this);
        }

        internal WSAdapterImpl Adapter { get { return owner.Adapter; } }

        internal SlnDataCache Cache { get; private set; }

        public EnVCSolution NowSolution { get; private set; }

        public ISlnDsnEngine VcEngine { get; private set; }

        public ISolutionMng_Client SolutionMng { get; private set; }

        public IBaseDataMng_Client BaseDataMng { get; private set; }

        public ILessonMng_Client LessonMng { get; private set; }

        public IRuleValueMng_Client RuleValueMng { get; private set; }

        public IRuleGroupMng_Client RuleGroupMng { get; private set; }

        /// <summary>
        /// Loads the solution's data and gives it a new engine.
        /// </summary>
        public KeyText<bool> OpenSolution(EnVCSolution value)
        {
            DataContainerSln data = Adapter.DataPacket.GetSolutionPacket(value.AutoId);
            if (data == null || data.Solution == null) return new KeyText<bool>(false, "排课方案不存在");
            NowSolution = data.Solution;
            if (Cache == null) Cache = new SlnDataCache(data);
            else Cache.Load(data);
            VcEngine = getVcEngine();
            UIMessageHandler(Message_UI.SolutionChanged, NowSolution);
            UIMessageHandler(Message_UI.OpenSolution, NowSolution);
            return new KeyText<bool>(true);
        }

        public void CloseSolution()
        {
            NowSolution = null;
            VcEngine = null;
            UIMessageHandler(Message_UI.SolutionChanged, null);
        }

        /// <summary>
        /// Reloads the open solution from the server; the engine keeps its unsaved acts.
        /// </summary>
        internal void Reload()
        {
            if (NowSolution == null) return;
            DataContainerSln data = Adapter.DataPacket.GetSolutionPacket(NowSolution.AutoId);
            if (data == null || data.Solution == null) return;
            NowSolution = data.Solution;
            Cache.Load(data);
        }

        /// <summary>
        /// Makes a change at the server, then reloads the cache whatever came of it.
        /// </summary>
        internal TResult Write<TResult>(System.Func<TResult> call)
        {
            try { return call(); }
            finally { Reload(); }
        }

        public void SynchronizationClientModule()
        {
            if (NowSolution == null) return;
            Reload();
            UIMessageHandler(Message_UI.SolutionChanged, NowSolution);
        }

        public string BuileWebPublishTempKey(long solutionId)
        {
            return Adapter.SlnPublish.BuileWebPublishTempKey(solutionId);
        }

        public void UIMessageHandler(Message_UI message, object data)
        {
            owner.SendMessage(message, data);
        }
    }
}
