/*
 * Grade multi-select on MultiSltFm: searches go to GradeMng.Query, and LastName is stored in the
 * static BaseDataSelectCommon.LastGradeName, so it outlives each form instance.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    public class GradeMultiSltFm : MultiSltFm<EnVCGrade>
    {
        public GradeMultiSltFm() : base("年级多选", "_年级", false) { }

        protected override string LastName
        {
            get { return BaseDataSelectCommon.LastGradeName; }
            set { BaseDataSelectCommon.LastGradeName = value; }
        }

        protected override IList<EnVCGrade> Query(string name)
        {
            return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.Query(name);
        }
    }
}
