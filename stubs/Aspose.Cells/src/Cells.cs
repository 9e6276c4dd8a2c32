// Stand-in for Aspose.Cells (see Workbook.cs): the cells, rows, columns and ranges of a sheet.
using System;
using System.Globalization;
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
    /// <summary>
    /// The cells of a sheet, addressed by zero-based row and column.
    /// </summary>
    public class Cells
    {
        private readonly Workbook _Book;
        private readonly ISheet _Sheet;

        internal Cells(Workbook book, ISheet sheet)
        {
            _Book = book;
            _Sheet = sheet;
            Rows = new Rows(this);
            Columns = new Columns(this);
        }

        public Cell this[int row, int column] { get { return new Cell(_Book, GetCell(row, column)); } }

        public Rows Rows { get; private set; }

        public Columns Columns { get; private set; }

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            return new Range(this, firstRow, firstColumn, totalRows, totalColumns);
        }

        internal ISheet Sheet { get { return _Sheet; } }

        internal Workbook Book { get { return _Book; } }

        /// <summary>
        /// The NPOI cell, created on first use with its column's style.
        /// </summary>
        internal ICell GetCell(int row, int column)
        {
            IRow oRow = _Sheet.GetRow(row) ?? _Sheet.CreateRow(row);
            ICell cell = oRow.GetCell(column);
            if (cell == null)
            {
                cell = oRow.CreateCell(column);
                ICellStyle columnStyle = _Sheet.GetColumnStyle(column);
                if (columnStyle != null) cell.CellStyle = columnStyle;
            }
            return cell;
        }

        /// <summary>
        /// Applies the flagged parts of a style to one cell.
        /// </summary>
        internal void ApplyStyle(ICell cell, Style style, StyleFlag flag)
        {
            Style target = new Style(cell.CellStyle);
            target.Merge(style, flag);
            cell.CellStyle = _Book.GetCellStyle(target);
        }
    }

    public class Cell
    {
        private readonly Workbook _Book;
        private readonly ICell _Cell;

        internal Cell(Workbook book, ICell cell)
        {
            _Book = book;
            _Cell = cell;
        }

        /// <summary>
        /// The cell's style; a change to it is written to the cell at once.
        /// </summary>
        public Style Style
        {
            get { return new Style(_Cell.CellStyle, s => _Cell.CellStyle = _Book.GetCellStyle(s)); }
        }

        /// <summary>
        /// Writes a string, number, bool or date as such; null empties the cell, anything else goes in as text.
        /// </summary>
        public void PutValue(object value)
        {
            if (value == null) _Cell.SetBlank();
            else if (value is string) _Cell.SetCellValue((string)value);
            else if (value is bool) _Cell.SetCellValue((bool)value);
            else if (value is DateTime) _Cell.SetCellValue((DateTime)value);
            else if (!(value is Enum) && Type.GetTypeCode(value.GetType()) >= TypeCode.SByte && Type.GetTypeCode(value.GetType()) <= TypeCode.Decimal) _Cell.SetCellValue(Convert.ToDouble(value));
            else _Cell.SetCellValue(value.ToString());
        }

        public void PutValue(string value)
        {
            PutValue((object)value);
        }

        /// <summary>
        /// With isConverted, numeric text becomes a number and date text a date shown as one.
        /// </summary>
        public void PutValue(string value, bool isConverted)
        {
            double number;
            DateTime date;
            if (!isConverted || value == null) PutValue(value);
            else if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number)) _Cell.SetCellValue(number);
            else if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                _Cell.SetCellValue(date);
                if (!DateUtil.IsCellDateFormatted(_Cell)) Style.Number = 14;
            }
            else _Cell.SetCellValue(value);
        }
    }

    public class Rows
    {
        private readonly Cells _Cells;

        internal Rows(Cells cells)
        {
            _Cells = cells;
        }

        /// <summary>
        /// Rows up to the last one in use.
        /// </summary>
        public int Count { get { return _Cells.Sheet.PhysicalNumberOfRows == 0 ? 0 : _Cells.Sheet.LastRowNum + 1; } }

        public Row this[int index] { get { return new Row(_Cells, index); } }
    }

    public class Row
    {
        private readonly Cells _Cells;
        private readonly int _Index;

        internal Row(Cells cells, int index)
        {
            _Cells = cells;
            _Index = index;
        }

        /// <summary>
        /// Applies the flagged parts of a style to the cells in use on this row.
        /// </summary>
        public void ApplyStyle(Style style, StyleFlag flag)
        {
            IRow row = _Cells.Sheet.GetRow(_Index);
            if (row == null) return;
            foreach (ICell cell in row.Cells)
                _Cells.ApplyStyle(cell, style, flag);
        }
    }

    public class Columns
    {
        private readonly Cells _Cells;

        internal Columns(Cells cells)
        {
            _Cells = cells;
        }

        /// <summary>
        /// Columns up to the last one in use on any row.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                foreach (IRow row in _Cells.Sheet)
                    count = Math.Max(count, row.LastCellNum);
                return count;
            }
        }

        public Column this[int index] { get { return new Column(_Cells, index); } }
    }

    public class Column
    {
        private readonly Cells _Cells;
        private readonly int _Index;

        internal Column(Cells cells, int index)
        {
            _Cells = cells;
            _Index = index;
        }

        /// <summary>
        /// The column's style, which cells created later in it take; a change to it is written at once.
        /// </summary>
        public Style Style
        {
            get { return new Style(_Cells.Sheet.GetColumnStyle(_Index), SetStyle); }
        }

        /// <summary>
        /// Applies the flagged parts of a style to the column and to its cells in use.
        /// </summary>
        public void ApplyStyle(Style style, StyleFlag flag)
        {
            Style target = new Style(_Cells.Sheet.GetColumnStyle(_Index));
            target.Merge(style, flag);
            SetStyle(target);
            foreach (IRow row in _Cells.Sheet)
            {
                ICell cell = row.GetCell(_Index);
                if (cell != null) _Cells.ApplyStyle(cell, style, flag);
            }
        }

        private void SetStyle(Style style)
        {
            _Cells.Sheet.SetDefaultColumnStyle(_Index, _Cells.Book.GetCellStyle(style));
        }
    }

    /// <summary>
    /// A block of cells: totalRows rows and totalColumns columns from its first cell.
    /// </summary>
    public class Range
    {
        private readonly Cells _Cells;
        private readonly int _FirstRow, _FirstColumn, _TotalRows, _TotalColumns;

        internal Range(Cells cells, int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            _Cells = cells;
            _FirstRow = firstRow;
            _FirstColumn = firstColumn;
            _TotalRows = totalRows;
            _TotalColumns = totalColumns;
        }

        public void ApplyStyle(Style style, StyleFlag flag)
        {
            for (int r = _FirstRow; r < _FirstRow + _TotalRows; r++)
                for (int c = _FirstColumn; c < _FirstColumn + _TotalColumns; c++)
                    _Cells.ApplyStyle(_Cells.GetCell(r, c), style, flag);
        }
    }
}
