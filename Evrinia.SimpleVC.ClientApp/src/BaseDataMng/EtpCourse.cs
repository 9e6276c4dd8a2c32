/*
 * Maps one spreadsheet row, through the import/export library's sheet and column attributes, onto
 * an EnVCCourse's three string fields. Value builds a new course from them on get and copies them
 * back on set, clearing all three when given null.
 */
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
	using Evrinia.SimpleVC.Model;
	
	using TorsaRen.ExcelImportExport;

	[ExcelSheet(Name="课程")]
	public class EtpCourse
	{
		[ExcelColumn(Title="课程名称")]
		public string Name { get; set; }

		[ExcelColumn(Title="课程简称")]
		public string ShortName { get; set; }

		[ExcelColumn(Title="次序")]
		public string Sequence { get; set; }

		public EnVCCourse Value
		{
			get
			{
				return new EnVCCourse()
				{
					Name = this.Name,
					ShortName = this.ShortName,
					Sequence = this.Sequence
				};
			}
			set
			{
				this.Name = value == null ? null : value.Name;
				this.ShortName = value == null ? null : value.ShortName;
				this.Sequence = value == null ? null : value.Sequence;
			}
		}
	}
}
