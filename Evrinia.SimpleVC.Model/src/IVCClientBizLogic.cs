/*
 * Extends the client business logic with the logged-in user and current solution, per-user
 * configuration and saved filters, a mode and a UI sink. It also exposes schedule design and
 * execution logic and solution event logging.
 */
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;
using Evrinia.K12EM.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model {
    public interface IVCClientBizLogic : IEMClientBizLogic {
        EnUserAndCurrentSln LoginInfo { get; }

        IConfig GetUserConfig();
        IWhereRem GetUserWhereRem();
        KeyText<bool> ResetUserConfig();
        string GetUserName(string loginId);

        ClientBizLogicMode Mode { get; set; }
        /// <summary>
        /// Set by the UI so that messages reach it through IUIModule.UIMessageHandler.
        /// </summary>
        IUIModule UI { get; set; }

        IScheduleDesignBizLogic ScheduleDesign { get; }
        IScheduleExecBizLogic ScheduleExec { get; }

        void WriteVCSolutionBizLog(int userEventId, long solutionId, bool isSuccessfulEvent, string eventContent);
    }
}
