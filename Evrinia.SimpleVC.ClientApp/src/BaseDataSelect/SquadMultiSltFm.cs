/*
 * Plugs classes into the multi-row grid picker. It uses the plain name panel with no course
 * filter, takes its rows from SquadMng.Query by name, and keeps the name filter in
 * BaseDataSelectCommon.LastSquadName between openings.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    public class SquadMultiSltFm : MultiSltFm<EnVCSquad>
    {
        public SquadMultiSltFm() : base("班级多选", "_班级", false) { }

        protected override string LastName
        {
            get { return BaseDataSelectCommon.LastSquadName; }
            set { BaseDataSelectCommon.LastSquadName = value; }
        }

        protected override IList<EnVCSquad> Query(string name)
        {
            return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.Query(name);
        }
    }
}
