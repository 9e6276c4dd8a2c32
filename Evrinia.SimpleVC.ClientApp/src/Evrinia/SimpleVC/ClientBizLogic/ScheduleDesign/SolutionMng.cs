/*
 * Passes solution calls to the server adapter reached through the design object, and after calls
 * that change a solution keeps the client's open solution in step. IsOpen compares the passed
 * solution with design.NowSolution, so that follow-up runs only for the solution currently loaded.
 * A created solution is announced to the UI with NewSolution. Deleting the open one closes it, a
 * schedule change synchronizes the client modules, and a web publish change reloads. The publish
 * data call first looks up the solution for its PublishKey.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace Evrinia.SimpleVC.ClientBizLogic.ScheduleDesign
{
    /// <summary>
    /// The user's solutions at the server, and the exports of the open one.
    /// </summary>
    public partial class SolutionMng : ISolutionMng_Client
    {
        /// <summary>
        /// The owner object: Adapter and NowSolution are read through it on every call, so a change
        /// of adapter or open solution there is seen here at once.
        /// </summary>
        private readonly ScheduleDesignImpl design;

        public SolutionMng(ScheduleDesignImpl design)
        {
            this.design = design;
        }

        /// <summary>
        /// Read afresh on each access rather than stored, so it follows whatever adapter design
        /// holds.
        /// </summary>
        private SolutionMngAdapter Adapter { get { return design.Adapter.SolutionMng; } }

        private bool IsOpen(EnVCSolution value)
        {
            // Matches by AutoId, not by reference, so another instance of the same solution still
            // counts as open; null on either side gives false.
            return design.NowSolution != null && value != null && design.NowSolution.AutoId == value.AutoId;
        }

        public KeyText<EnVCSolution> AddSolution(EnVCSolution value)
        {
            KeyText<EnVCSolution> result = Adapter.AddSolution(value);
            // Only a created solution (non-null Key) is announced; a refused add just returns its
            // Text.
            if (result.Key != null) design.UIMessageHandler(Message_UI.NewSolution, result.Key);
            return result;
        }

        public KeyText<EnVCSolution> CloneSolution(EnVCSolution value, string newName, IList<EnVCLessonAct> transientActs)
        {
            return Adapter.CloneSolution(value, newName, transientActs);
        }

        public KeyText<bool> DeleteSolution(EnVCSolution value)
        {
            KeyText<bool> result = Adapter.DeleteSolution(value);
            // The open solution is closed only when the server reports success and it was the one
            // deleted.
            if (result.Key && IsOpen(value)) design.CloseSolution();
            return result;
        }

        /// <summary>
        /// Changes the solution's week and name; for the open solution the client reloads it.
        /// </summary>
        public KeyText<bool> ModifySolution_Schedule(EnVCSolution value)
        {
            KeyText<bool> result = Adapter.ModifySolution_Schedule(value);
            // Synchronizes whatever result.Key is, so the open solution is re-synced even when the
            // server refused the change.
            if (IsOpen(value)) design.SynchronizationClientModule();
            return result;
        }

        public KeyText<bool> ModifySolution_WebPublish(EnVCSolution value)
        {
            KeyText<bool> result = Adapter.ModifySolution_WebPublish(value);
            // As above, the reload runs whether or not the change succeeded.
            if (IsOpen(value)) design.Reload();
            return result;
        }

        public KeyText<bool> DeliverSolution(EnVCSolution solution, string deliverTo)
        {
            return Adapter.DeliverSolution(solution, deliverTo);
        }

        public KeyText<IList<string>> CleanUpSolution(EnVCSolution value)
        {
            return Adapter.CleanUpSolution(value);
        }

        public EnVCSolution GetSolution(long id)
        {
            return Adapter.GetSolution(id);
        }

        public IList<EnVCSolution> QuerySolution(WhereList where)
        {
            return Adapter.QuerySolution(where);
        }

        /// <summary>
        /// The solution's data as published; Text tells why it is refused.
        /// </summary>
        public KeyText<DataContainerSln_Publish> GetDataContainerSln_Publish(long solutionId)
        {
            EnVCSolution solution = GetSolution(solutionId);
            // An id with no solution gives a null container with the SolutionIdIsDisable
            // description as Text, and the publish service is not called.
            if (solution == null) return new KeyText<DataContainerSln_Publish>(null, VcWebPublishResultKind.SolutionIdIsDisable.GetDescription());
            KeyValue<VcWebPublishResultKind, DataContainerSln_Publish> result =
                design.Adapter.SlnPublish.GetSolutionData_Publish(solutionId, solution.PublishKey, null, true);
            // Text always holds the description of the returned result kind, success included, so
            // a null Value, not a non-empty Text, marks a refusal.
            return new KeyText<DataContainerSln_Publish>(result.Value, result.Key.GetDescription());
        }
    }
}
