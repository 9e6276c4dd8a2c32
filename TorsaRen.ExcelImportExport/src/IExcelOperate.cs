namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// Sets up the styles, locks and validations of a template sheet; its members take the
    /// spreadsheet library's own types, so they stay with the implementation.
    /// </summary>
    public interface IExcelOperate
    {
    }
}
