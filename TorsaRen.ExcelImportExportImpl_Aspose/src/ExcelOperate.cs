/*
 * Static helpers that prepare an Aspose.Cells worksheet for data entry: they lock every column,
 * style a locked header row and an unlocked body, forbid inserting or deleting rows and columns,
 * and attach validation rules to single columns. SetStyle runs the lock loop before SetHeaderStyle
 * and SetBodyStyle, so the body's unlock overrides the column-wide lock. Sizes are read from the
 * sheet's own Rows and Columns collections, so the cells need to be filled before these helpers
 * are called. Locking only restricts the user once the sheet is protected.
 */
using System;
using Aspose.Cells;

namespace TorsaRen.ExcelImportExportImpl_Aspose
{
    public static class ExcelOperate
    {
        /// <summary>
        /// Order matters here: if the style helpers ran before the lock loop, the loop would lock
        /// the body again.
        /// </summary>
        public static void SetStyle(Worksheet workSheet)
        {
            #region 锁定整表
            // Columns 0 through 255 make 256 columns. The StyleFlag limits ApplyStyle to the
            // Locked property, so existing fonts, formats and borders are kept.
            for (int i = 0; i <= 255; i++)
            {
                Aspose.Cells.Style style = workSheet.Cells.Columns[i].Style;
                style.IsLocked = true;
                Aspose.Cells.StyleFlag flag = new Aspose.Cells.StyleFlag();
                flag.Locked = true;
                workSheet.Cells.Columns[i].ApplyStyle(style, flag);
            }
            // With gridlines hidden, the thin borders applied by the header and body styles are
            // the only cell outlines shown.
            workSheet.IsGridlinesVisible = false;
            #endregion

            #region 设置样式
            SetHeaderStyle(workSheet);
            SetBodyStyle(workSheet);
            #endregion

            #region 设置权限（不能删除行、增加行、删除列、增加列）
            // These flags only restrict the user while the sheet is protected; nothing in this
            // method turns protection on.
            Aspose.Cells.Protection protect = workSheet.Protection;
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
        public static void SetHeaderStyle(Worksheet WorkSheet)
        {
            // Columns.Count sets the width of the header range; with 5 columns, the range is row
            // 0, columns 0–4.
            int ColumnCount = WorkSheet.Cells.Columns.Count;
            Range range = WorkSheet.Cells.CreateRange(0, 0, 1, ColumnCount);
            // Cell A1's style is the starting point, but the StyleFlag copies only the borders,
            // the locked state and the vertical alignment onto the range.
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
        public static void SetBodyStyle(Worksheet WorkSheet)
        {
            // Sizes come from the Rows and Columns collections; with one header and 10 data rows,
            // RowCount is 11 and the range takes the 10 rows from row 1.
            int ColumnCount = WorkSheet.Cells.Columns.Count;
            int RowCount = WorkSheet.Cells.Rows.Count;
            Range range = WorkSheet.Cells.CreateRange(1, 0, RowCount - 1, ColumnCount);
            // Starts from the style of cell (1, 0). Only the borders and IsLocked = false are
            // applied, which unlocks the body and leaves its other formatting as it was.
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
        public static void LockRow(Worksheet WorkSheet, int RowIndex)
        {
            // The first cell's style is the base, and only its Locked value (true) is spread to
            // every cell of the row, so borders and formats stay.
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
        public static void LockColumn(Worksheet WorkSheet, int ColumnIndex)
        {
            // Locks the whole column, which includes body cells that SetBodyStyle had unlocked.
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
        public static void LockRange(Worksheet WorkSheet, int StartX, int StartY, int EndX, int EndY)
        {
            // StartX and StartY are the first row and column; the block ends before row EndX and
            // column EndY, so CreateRange gets their differences as its counts.
            Range range = WorkSheet.Cells.CreateRange(StartX, StartY, EndX - StartX, EndY - StartY);
            // Cell (StartX, StartY) supplies the base style. For example, arguments (1, 0, 3, 2)
            // lock rows 1–2 in columns 0–1.
            Aspose.Cells.Style style = WorkSheet.Cells[StartX, StartY].Style;
            style.IsLocked = true;
            Aspose.Cells.StyleFlag flag = new Aspose.Cells.StyleFlag();
            flag.Locked = true;
            range.ApplyStyle(style, flag);
        }

        public static void ProtectWork(Workbook WorkBook)
        {
            // Structure protection stops sheets from being added, removed, renamed or moved, and
            // it uses a fixed password. It does not change cell locking.
            WorkBook.Protect(ProtectionType.Structure, "CH");
        }

        public static void SetColumnInt32(Worksheet WorkSheet, int ColumnIndex, int MinNum, int MaxNum)
        {
            // Each call adds a new validation, so calling twice for the same column stacks two
            // rules on it.
            Aspose.Cells.Validations validations = WorkSheet.Validations;
            int index = validations.Add();
            Aspose.Cells.Validation validation = validations[index];
            validation.Type = ValidationType.WholeNumber; //设置数据类型为整数
            validation.Operator = OperatorType.Between; //设置限制范围
            // Inclusive whole-number bounds passed as numbers.
            validation.Formula1 = MinNum.ToString(); //设置最小值
            validation.Formula2 = MaxNum.ToString(); //设置最大值
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入整型";
            // The area runs down one column from row 0, header included, to Rows.Count - 1.
            // CellArea ends are inclusive, so 11 counted rows give rows 0–10.
            Aspose.Cells.CellArea area = new CellArea();
            area.StartRow = 0;
            area.EndRow = WorkSheet.Cells.Rows.Count - 1;
            area.StartColumn = ColumnIndex;
            area.EndColumn = ColumnIndex;
            validation.AreaList.Add(area);
        }

        public static void SetColumnFloat(Worksheet WorkSheet, int ColumnIndex)
        {
            Aspose.Cells.Validations validations = WorkSheet.Validations;
            int index = validations.Add();
            Aspose.Cells.Validation validation = validations[index];
            // Decimal type between the bounds of a float, so any float is admitted.
            validation.Type = ValidationType.Decimal; //设置数据类型为小数
            validation.Operator = OperatorType.Between; //设置限制范围
            // The invariant culture keeps the decimal separator a dot whatever the current thread
            // culture is, and the bounds are written in exponent notation.
            validation.Formula1 = float.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            validation.Formula2 = float.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);

            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入浮点型";
            Aspose.Cells.CellArea area = new CellArea();
            area.StartRow = 0;
            area.EndRow = WorkSheet.Cells.Rows.Count - 1;
            area.StartColumn = ColumnIndex;
            area.EndColumn = ColumnIndex;
            validation.AreaList.Add(area);
        }

        public static void SetColumnDate(Worksheet WorkSheet, int ColumnIndex)
        {
            Aspose.Cells.Validations validations = WorkSheet.Validations;
            int index = validations.Add();
            Aspose.Cells.Validation validation = validations[index];
            // Only the type is set here; this method gives no operator or bound formulas.
            validation.Type = ValidationType.Date; ;
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入日期格式";
            // The area is the same as in SetColumnInt32: one column, from row 0 to the last
            // counted row.
            Aspose.Cells.CellArea area = new CellArea();
            area.StartRow = 0;
            area.EndRow = WorkSheet.Cells.Rows.Count - 1;
            area.StartColumn = ColumnIndex;
            area.EndColumn = ColumnIndex;
            validation.AreaList.Add(area);
        }
    }
}
