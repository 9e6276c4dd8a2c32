/*
 * Lists every class under its grade's name. ListValues loads the grades into a dictionary by
 * AutoId before returning the classes, and OnLoad calls it before any GroupName, so the lookup is
 * ready in time. A class whose GradeId matches no grade goes under （无年级）.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// Classes by grade.
    /// </summary>
    public class TreeMultiSltFm_Squad : TreeMultiSltFm<EnVCSquad>
    {
        private Dictionary<long, EnVCGrade> grades;

        public TreeMultiSltFm_Squad() : base("班级多选") { }

        protected override IList<EnVCSquad> ListValues()
        {
            grades = SGLinq.ToDictionary<long, EnVCGrade>(WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.GradeMng.ListGrade(), x => x.AutoId);
            return WinFmApp.BizLogic.ScheduleDesign.BaseDataMng.SquadMng.ListSquad();
        }

        protected override string GroupName(EnVCSquad value)
        {
            EnVCGrade grade;
            return grades.TryGetValue(value.GradeId, out grade) ? grade.Name : "（无年级）";
        }
    }
}
