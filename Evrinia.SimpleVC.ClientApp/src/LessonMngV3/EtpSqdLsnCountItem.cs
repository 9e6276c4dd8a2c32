/*
 * Row type for an Excel sheet of per-squad lesson counts, with grade and squad identity plus
 * normal and self-study lesson counts. Each property maps to one titled column. The second
 * constructor fills a row from a VcSqdLsnCountItem through ExClone.CopyProperty, which is the only
 * way this file sets its values.
 */
using TorsaRen.ExcelImportExport;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    [ExcelSheet(Name = "班级课时统计")]
    public class EtpSqdLsnCountItem
    {
        public EtpSqdLsnCountItem()
        {
        }

        public EtpSqdLsnCountItem(VcSqdLsnCountItem value)
        {
            TorsaRen.Extend.ExClone.CopyProperty(value, this);
        }

        [ExcelColumn(Title = "年级")]
        public string GradeName { get; set; }

        [ExcelColumn(Title = "班级名称")]
        public string SquadName { get; set; }

        [ExcelColumn(Title = "班级简称")]
        public string SquadShortName { get; set; }

        [ExcelColumn(Title = "班级次序")]
        public string SquadSequence { get; set; }

        [ExcelColumn(Title = "正课课节")]
        public int NormalLessonCount { get; set; }

        [ExcelColumn(Title = "辅导课课节")]
        public int SelfStudyLessonCount { get; set; }
    }
}
