/*
 * Client-side contract for managing timetable solutions: create, clone, delete, update, deliver,
 * clean up, look up, and export to Excel or Word. Most operations return their outcome wrapped in
 * KeyText.
 */
using System.Collections.Generic;
using TorsaRen.Framework.Criterion;
using Evrinia.K12EM.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model {
    public interface ISolutionMng_Client {
        KeyText<EnVCSolution> AddSolution(EnVCSolution value);
        /// <summary>
        /// The copy takes a new name, and the lesson activities passed in are supplied alongside
        /// the source solution.
        /// </summary>
        KeyText<EnVCSolution> CloneSolution(EnVCSolution value, string newName, IList<EnVCLessonAct> transientActs);
        KeyText<bool> DeleteSolution(EnVCSolution value);
        KeyText<bool> ModifySolution_Schedule(EnVCSolution value);
        KeyText<bool> ModifySolution_WebPublish(EnVCSolution value);
        KeyText<bool> DeliverSolution(EnVCSolution solution, string deliverTo);
        /// <summary>
        /// Returns a list of strings rather than a bool, unlike the other mutating calls.
        /// </summary>
        KeyText<IList<string>> CleanUpSolution(EnVCSolution value);

        EnVCSolution GetSolution(long id);
        IList<EnVCSolution> QuerySolution(WhereList where);

        /// <summary>
        /// Loads the data needed to publish the solution with this id.
        /// </summary>
        KeyText<DataContainerSln_Publish> GetDataContainerSln_Publish(long solutionId);

        KeyText<bool> ExportSolution_Excel(string excelFileName);
        /// <summary>
        /// The two Word exports take an output file, a template file and a set of ids selecting
        /// squads or teachers.
        /// </summary>
        KeyText<bool> ExportSolution_WordSqd(string fileName, string templateFileName, HashSet20<long> idSet);
        KeyText<bool> ExportSolution_WordTch(string fileName, string templateFileName, HashSet20<long> idSet);
    }
}
