/*
 * Maps a spreadsheet row of class data to an EnVCSquadView and back, with each column bound to a
 * property by its title.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using TorsaRen.ExcelImportExport;
    using Evrinia.SimpleVC.Drawing;

    [ExcelSheet(Name="班级")]
    public class EtpSquad
    {
        public EnVCSquadView Value
        {
            get
            {
                // Builds a new view on every read, so edits to the returned object don't reach
                // this row; HeadTeacherName is not carried over.
                return new EnVCSquadView { Name = this.Name, ShortName = this.ShortName, Sequence = this.Sequence, GradeName= this.GradeName };
            }
            set
            {
                // A null value clears all four fields together, leaving HeadTeacherName unchanged.
                this.Name = value == null ? null : value.Name;
                this.ShortName = value == null ? null : value.ShortName;
                this.Sequence = value == null ? null : value.Sequence;
                this.GradeName = value == null ? null : value.GradeName;
            }
        }

        [ExcelColumn(Title="年级名称")]
        public string GradeName { get; set; }

        [ExcelColumn(Title="班级全称")]
        public string Name { get; set; }

        [ExcelColumn(Title="班级简称")]
        public string ShortName { get; set; }

        [ExcelColumn(Title="班主任")]
        public string HeadTeacherName { get; set; }

        [ExcelColumn(Title="次序")]
        public string Sequence { get; set; }
    }
}
