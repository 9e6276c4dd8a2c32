namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// A bool column written and read as the given texts for true and false.
    /// </summary>
    public class ExcelColumnBooleanAttribute : ExcelColumnAttribute
    {
        public string TrueString { get; set; }

        public string FalseString { get; set; }
    }
}
