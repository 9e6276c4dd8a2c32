/*
 * Classroom multi-select on MultiSltFm: searches go to ClassroomMng.Query, and the last searched
 * name is kept in the static BaseDataSelectCommon.LastClassroomName, which ClassroomSingleSltFm
 * also reads and writes.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    public class ClassroomMultiSltFm : MultiSltFm<EnVCClassroom>
    {
        public ClassroomMultiSltFm() : base("场地多选", "_教室", false) { }

        protected override string LastName
        {
            get { return BaseDataSelectCommon.LastClassroomName; }
            set { BaseDataSelectCommon.LastClassroomName = value; }
        }

        protected override IList<EnVCClassroom> Query(string name)
        {
            return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.ClassroomMng.Query(name);
        }
    }
}
