using System.Data;
using System.IO;
using TorsaRen.Extend;

namespace TorsaRen.Framework.GridBind
{
    /// <summary>
    /// Writes grid data to an Excel workbook, to a file or to a stream.
    /// </summary>
    public interface IBindToExcel
    {
        KeyText<bool> DataSetToExcel(DataSet dataSet, string fileName);
        MemoryStream DataSetToExcel(DataSet dataSet);
        KeyText<bool> DataTableToExcel(DataTable dataTable, string fileName);
        MemoryStream DataTableToExcel(DataTable dataTable);
        KeyText<bool> ArrayToExcel(string[,] values, string fileName);
        MemoryStream ArrayToExcel(string[,] values);
    }

    /// <summary>
    /// Supplies the grid columns of a type in place of its [GridBindColumn] attributes.
    /// </summary>
    public interface IGridBindColumnMng
    {
    }
}
