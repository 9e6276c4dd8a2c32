using System;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// Marks a property as a sheet column: its title, its order and whether an import may set it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExcelColumnAttribute : Attribute
    {
        public string Title { get; set; }

        public int Sequence { get; set; }

        public bool ReadOnly { get; set; }
    }
}
