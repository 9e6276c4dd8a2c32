using System.Collections.Generic;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// The rows of one sheet with the sheet's name.
    /// </summary>
    public class SheetData<T>
    {
        public string SheetName { get; set; }

        public IList<T> Data { get; set; }
    }
}
