using System;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// Names the sheet that holds a type's rows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExcelSheetAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
