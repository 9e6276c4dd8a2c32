/*
 * Applies the same locking, styling, protection and column validation as the static helpers, but
 * as an instance tied to one worksheet. The row and column counts come from the caller instead of
 * being read from the sheet. The constructor does the whole sheet setup at once: it locks every
 * column, styles the header and body, then forbids inserting or deleting rows and columns. The
 * lock and validation methods can be called afterwards; they use the stored RowCount for their
 * extent, so the validation areas line up with the styled body.
 */
using System;
using TorsaRen.ExcelImportExport;
using Aspose.Cells;

namespace TorsaRen.ExcelImportExportImpl_Aspose
{
    public class ExcelOperateImpl:IExcelOperate
    {
        /// <summary>
        /// The constructor stores this and passes it to the private style methods. The public
        /// methods act on the worksheet passed to them instead.
        /// </summary>
        private Worksheet WorkSheet { get; set; }
        /// <summary>
        /// The width shared by the header range and the body range.
        /// </summary>
        private int ColumnCount { get; set; }
        /// <summary>
        /// The number of body rows, not counting the header in row 0; for example, 10 means rows
        /// 1–10 hold data.
        /// </summary>
        private int RowCount { get; set; }

        public ExcelOperateImpl(Worksheet workSheet, int rowCount, int columnCount)
        {
            // The counts must be stored before the style calls below, because SetHeaderStyle and
            // SetBodyStyle read them.
            RowCount = rowCount;
            ColumnCount = columnCount;
            WorkSheet = workSheet;

            #region 锁定整表
            // Locks columns 0 to 255 so only cells explicitly unlocked afterwards, the body, stay
            // editable once the sheet is protected.
            for (int i = 0; i <= 255; i++)
            {
                Aspose.Cells.Style style = WorkSheet.Cells.Columns[i].Style;
                style.IsLocked = true;
                Aspose.Cells.StyleFlag flag = new Aspose.Cells.StyleFlag();
                flag.Locked = true;
                WorkSheet.Cells.Columns[i].ApplyStyle(style, flag);
            }
            WorkSheet.IsGridlinesVisible = false;
            #endregion

            #region 设置样式
            // Styling runs after the lock loop so that the column-wide lock does not undo the
            // body's unlock.
            SetHeaderStyle(WorkSheet);
            SetBodyStyle(WorkSheet);
            #endregion

            #region 设置权限（不能删除行、增加行、删除列、增加列）
            // These settings only restrict the user while the sheet is protected; the constructor
            // does not turn protection on.
            Aspose.Cells.Protection protect = WorkSheet.Protection;
            protect.IsDeletingColumnsAllowed = false;
            protect.IsDeletingRowsAllowed = false;
            protect.IsInsertingColumnsAllowed = false;
            protect.IsInsertingRowsAllowed = false;
            #endregion
        }
        /// <summary>
        /// 设置头样式
        /// </summary>
        /// <param name="WorkSheet"></param>
        private void SetHeaderStyle(Worksheet WorkSheet)
        {
            // The header covers row 0 across ColumnCount columns; ColumnCount 5 gives columns 0–4.
            Range range = WorkSheet.Cells.CreateRange(0, 0, 1, ColumnCount);
            Aspose.Cells.Style style = WorkSheet.Cells[0, 0].Style;
            style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            style.VerticalAlignment = TextAlignmentType.Center;
            style.IsLocked = true;
            Aspose.Cells.StyleFlag flag = new Aspose.Cells.StyleFlag();
            flag.Borders = true;
            flag.Locked = true;
            flag.VerticalAlignment = true;
            range.ApplyStyle(style, flag);
        }

        /// <summary>
        /// 设置正文样式
        /// </summary>
        /// <param name="WorkSheet"></param>
        private void SetBodyStyle(Worksheet WorkSheet)
        {
            // CreateRange takes a row count, so starting at row 1 with RowCount 10 covers rows
            // 1–10. IsLocked = false under the Locked flag unlocks those cells and keeps their
            // other formatting.
            Range range = WorkSheet.Cells.CreateRange(1, 0, RowCount, ColumnCount);
            Aspose.Cells.Style style = WorkSheet.Cells[1, 0].Style;
            style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            style.IsLocked = false;
            Aspose.Cells.StyleFlag flag = new Aspose.Cells.StyleFlag();
            flag.Borders = true;
            flag.Locked = true;
            range.ApplyStyle(style, flag);
        }

        /// <summary>
        /// 锁定行
        /// </summary>
        /// <param name="WorkSheet"></param>
        /// <param name="RowIndex"></param>
        public void LockRow(Worksheet WorkSheet, int RowIndex)
        {
            // Only Locked is applied, so the row keeps the borders set by SetBodyStyle.
            Aspose.Cells.Style style = WorkSheet.Cells[RowIndex, 0].Style;
            style.IsLocked = true;
            Aspose.Cells.StyleFlag flag = new Aspose.Cells.StyleFlag();
            flag.Locked = true;
            WorkSheet.Cells.Rows[RowIndex].ApplyStyle(style, flag);
        }

        /// <summary>
        /// 锁定列
        /// </summary>
        /// <param name="WorkSheet"></param>
        /// <param name="ColumnIndex"></param>
        public void LockColumn(Worksheet WorkSheet, int ColumnIndex)
        {
            // Locks every cell in the column, including the body cells the constructor left
            // editable.
            Aspose.Cells.Style style = WorkSheet.Cells.Columns[ColumnIndex].Style;
            style.IsLocked = true;
            Aspose.Cells.StyleFlag flag = new Aspose.Cells.StyleFlag();
            flag.Locked = true;
            WorkSheet.Cells.Columns[ColumnIndex].ApplyStyle(style, flag);

        }

        /// <summary>
        /// 锁定范围
        /// </summary>
        /// <param name="WorkSheet"></param>
        /// <param name="StartX"></param>
        /// <param name="StartY"></param>
        /// <param name="EndX"></param>
        /// <param name="EndY"></param>
        public void LockRange(Worksheet WorkSheet, int StartX, int StartY, int EndX, int EndY)
        {
            // StartX is a row and StartY a column; the block ends before row EndX and column EndY,
            // so CreateRange gets their differences as its counts.
            Range range = WorkSheet.Cells.CreateRange(StartX, StartY, EndX - StartX, EndY - StartY);
            // Cell (StartX, StartY) supplies the base style. For example, (2, 1, 4, 3) locks rows
            // 2–3 in columns 1–2.
            Aspose.Cells.Style style = WorkSheet.Cells[StartX, StartY].Style;
            style.IsLocked = true;
            Aspose.Cells.StyleFlag flag = new Aspose.Cells.StyleFlag();
            flag.Locked = true;
            range.ApplyStyle(style, flag);
        }

        public void ProtectWork(Workbook WorkBook)
        {
            // Structure protection stops sheets from being added, removed, renamed or moved, and
            // it uses a fixed password. It does not affect cell locking.
            WorkBook.Protect(ProtectionType.Structure, "CH");
        }

        public void SetColumnInt32(Worksheet WorkSheet, int ColumnIndex, int MinNum, int MaxNum)
        {
            // Each call adds a new validation, so repeated calls for one column stack several
            // rules on it.
            Aspose.Cells.Validations validations = WorkSheet.Validations;
            int index = validations.Add();
            Aspose.Cells.Validation validation = validations[index];
            validation.Type = ValidationType.WholeNumber; //设置数据类型为整数
            validation.Operator = OperatorType.Between; //设置限制范围
            // Bounds are written as numbers; Between makes both ends inclusive, e.g. 1 to 100
            // admits 1 and 100.
            validation.Formula1 = MinNum.ToString(); //设置最小值
            validation.Formula2 = MaxNum.ToString(); //设置最大值
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入整型";
            Aspose.Cells.Column column = WorkSheet.Cells.Columns[ColumnIndex];
            Aspose.Cells.CellArea area;
            area.StartRow = 0;
            // CellArea ends are inclusive, so rows 0 to RowCount cover the header and every body
            // row; RowCount 10 gives rows 0–10.
            area.EndRow = RowCount;
            area.StartColumn = ColumnIndex;
            area.EndColumn = ColumnIndex;
            validation.AreaList.Add(area);
        }

        public void SetColumnFloat(Worksheet WorkSheet, int ColumnIndex)
        {
            Aspose.Cells.Validations validations = WorkSheet.Validations;
            int index = validations.Add();
            Aspose.Cells.Validation validation = validations[index];
            // Between the bounds of a float, so any float is admitted.
            validation.Type = ValidationType.Decimal; //设置数据类型为小数
            validation.Operator = OperatorType.Between; //设置限制范围
            // The invariant culture writes the bounds with a dot as the decimal separator,
            // whatever the current thread culture is.
            validation.Formula1 = float.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            validation.Formula2 = float.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);

            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入浮点型";
            Aspose.Cells.Column column = WorkSheet.Cells.Columns[ColumnIndex];
            Aspose.Cells.CellArea area;
            area.StartRow = 0;
            area.EndRow = RowCount;
            area.StartColumn = ColumnIndex;
            area.EndColumn = ColumnIndex;
            validation.AreaList.Add(area);
        }

        public void SetColumnDate(Worksheet WorkSheet, int ColumnIndex)
        {
            Aspose.Cells.Validations validations = WorkSheet.Validations;
            int index = validations.Add();
            Aspose.Cells.Validation validation = validations[index];
            // Only the date type is set; no operator or bound formulas are given.
            validation.Type = ValidationType.Date; ;
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入日期格式";
            Aspose.Cells.Column column = WorkSheet.Cells.Columns[ColumnIndex];
            Aspose.Cells.CellArea area;
            area.StartRow = 0;
            // This matches the body extent of the other validations: the header row plus RowCount
            // body rows in one column.
            area.EndRow = RowCount;
            area.StartColumn = ColumnIndex;
            area.EndColumn = ColumnIndex;
            validation.AreaList.Add(area);
        }
    }
}
