/*
 * Value converts between this row and EnVCClassroom: reading it builds a new room, and assigning
 * it copies three fields from a room.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    using TorsaRen.Extend;
    using TorsaRen.ExcelImportExport;
    using Evrinia.SimpleVC.Model;

    /// <summary>
    /// One row of the classroom sheet; the type is written as its description.
    /// </summary>
    [ExcelSheet(Name="场地")]
    public class EtpClassroom
    {
        [ExcelColumn(Title="场地名称")]
        public string Name { get; set; }

        [ExcelColumn(Title="场地类型")]
        public string TheTypeText { get; set; }

        [ExcelColumn(Title="次序")]
        public string Sequence { get; set; }

        public EnVCClassroom Value
        {
            get
            {
                // Only name, order and type are filled, so the ids stay at their defaults; the
                // type text goes through ExEnum.TryGetValue with Plane passed as the default.
                return new EnVCClassroom { Name = this.Name, Sequence = this.Sequence, TheType = ExEnum.TryGetValue(this.TheTypeText, ClassroomType.Plane) };
            }
            set
            {
                // Assigning null clears all three columns.
                this.Name = value == null ? null : value.Name;
                this.Sequence = value == null ? null : value.Sequence;
                this.TheTypeText = value == null ? null : value.TheTypeText;
            }
        }
    }
}
