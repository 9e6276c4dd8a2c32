/*
 * Writes a DataSet, a single DataTable or a two-dimensional string array into a new Aspose.Cells
 * workbook, with one worksheet per table, and then either saves it to a file or hands it back as a
 * MemoryStream. Each public pair of overloads calls one private method that takes a ref stream.
 * The file overload passes a name and ignores the stream. The stream overload passes null, so the
 * private method fills the stream instead of saving to disk.
 */
using System.IO;
using System.Data;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;
using Aspose.Cells;

namespace TorsaRen.ExcelImportExportImpl_Aspose
{
    /// <summary>
    /// Holds no state, so each call builds and discards its own workbook.
    /// </summary>
    public class BindToExcelImpl : IBindToExcel
    {
        #region IBindToExcel 成员

        /// <summary>
        /// The private overload only ever returns true, so any failure can only reach the caller as
        /// an exception.
        /// </summary>
        public KeyText<bool> DataSetToExcel(DataSet data, string excelFileName)
        {
            MemoryStream stream = null;
            return this.DataSetToExcel(data, excelFileName, ref stream); ;
        }

        /// <summary>
        /// Passing null as the file name makes the private overload save into the stream, and that
        /// stream is what this method returns.
        /// </summary>
        public MemoryStream DataSetToExcel(DataSet data)
        {
            MemoryStream stream = null;
            this.DataSetToExcel(data, null, ref stream);
            return stream;

        }

        private KeyText<bool> DataSetToExcel(DataSet data, string excelFileName, ref MemoryStream stream)
        {
            Workbook fBookconvert = new Workbook();
            // Clear drops the sheet a new Workbook starts with, so sheets appear in table order.
            // An empty DataSet leaves the workbook with no sheets.
            fBookconvert.Worksheets.Clear();

            foreach (DataTable table in data.Tables)
            {
                int sheetIndex = fBookconvert.Worksheets.Add();
                Worksheet fSheetconvert = fBookconvert.Worksheets[sheetIndex];
                fSheetconvert.Name = table.TableName;

                int i = 0;
                foreach (DataColumn column in table.Columns)
                {
                    // Row 0 holds the column names, written as plain text.
                    fSheetconvert.Cells[0, i++].PutValue(column.ColumnName);
                }

                i = 0;
                foreach (DataRow row in table.Rows)
                {
                    // i is raised before any cell is written, so the first DataRow lands on sheet
                    // row 1 under the header; for example, the third DataRow goes to row 3.
                    i++;
                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        // DBNull.Value is not null, so such cells receive the empty string from
                        // ToString. The true argument lets Aspose convert numeric or date-like
                        // text into typed values, so "12" is stored as the number 12.
                        if (row[j] != null)
                            fSheetconvert.Cells[i, j].PutValue(row[j].ToString(), true);
                    }
                }
            }

            // A null or empty name selects the stream; otherwise the file is written and stream
            // stays null.
            if (string.IsNullOrEmpty(excelFileName))
                stream = fBookconvert.SaveToStream();
            else
                fBookconvert.Save(excelFileName);

            return new KeyText<bool>(true);

        }

        public KeyText<bool> DataTableToExcel(DataTable data, string excelFileName)
        {
            MemoryStream stream = null;
            return this.DataTableToExcel(data, excelFileName, ref stream); 
        }

        public MemoryStream DataTableToExcel(System.Data.DataTable data)
        {
            MemoryStream stream = null;
            this.DataTableToExcel(data, null, ref stream);
            return stream;
        }

        private KeyText<bool> DataTableToExcel(DataTable data, string excelFileName, ref MemoryStream stream)
        {
            // Builds the same layout as the DataSet version for a single table: the header is in
            // row 0 and the data starts at row 1.
            Workbook fBookconvert = new Workbook();
            fBookconvert.Worksheets.Clear();

            int sheetIndex = fBookconvert.Worksheets.Add();
            Worksheet fSheetconvert = fBookconvert.Worksheets[sheetIndex];
            fSheetconvert.Name = data.TableName;

            int i = 0;
            foreach (DataColumn column in data.Columns)
            {
                fSheetconvert.Cells[0, i++].PutValue(column.ColumnName);
            }

            i = 0;
            foreach (DataRow row in data.Rows)
            {
                i++;
                for (int j = 0; j < data.Columns.Count; j++)
                {
                    if (row[j] != null)
                        fSheetconvert.Cells[i, j].PutValue(row[j].ToString(), true);
                }
            }
            if (string.IsNullOrEmpty(excelFileName))
                stream = fBookconvert.SaveToStream();
            else
                fBookconvert.Save(excelFileName);
            return new KeyText<bool>(true);
        }

        public KeyText<bool> ArrayToExcel(string[,] data, string excelFileName)
        {
            MemoryStream stream = null;
            return this.ArrayToExcel(data, excelFileName, ref stream); ;
        }

        public MemoryStream ArrayToExcel(string[,] data)
        {
            MemoryStream stream = null;
            this.ArrayToExcel(data, null, ref stream);
            return stream;
        }

        private KeyText<bool> ArrayToExcel(string[,] data, string excelFileName, ref MemoryStream stream)
        {
            Workbook fBookconvert = new Workbook();
            fBookconvert.Worksheets.Clear();

            int sheetIndex = fBookconvert.Worksheets.Add();
            Worksheet fSheetconvert = fBookconvert.Worksheets[sheetIndex];
            fSheetconvert.Name = "";

            // GetLength(0) counts rows and GetLength(1) counts columns, so data[i, j] lands on
            // cell (i, j) with no header row. A 2x3 array fills rows 0–1 and columns 0–2.
            int colCount = data.GetLength(1);
            int rowCount = data.GetLength(0);
            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < colCount; j++)
                {
                    fSheetconvert.Cells[i, j].PutValue(data[i, j], true);
                }
            }
            if (string.IsNullOrEmpty(excelFileName))
                stream = fBookconvert.SaveToStream();
            else
                fBookconvert.Save(excelFileName);

            return new KeyText<bool>(true);
        }

        #endregion

    }
}
