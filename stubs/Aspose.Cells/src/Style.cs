// Stand-in for Aspose.Cells (see Workbook.cs): cell styles, sheet validations and their enums.
using System;
using System.Collections.Generic;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Aspose.Cells
{
    /// <summary>
    /// The parts of a cell style that the callers set: lock, borders, vertical alignment and the
    /// built-in number format (14 is a date). Got from a cell or column, a change is written back to it.
    /// </summary>
    public class Style
    {
        private readonly Action<Style> _Changed;
        private readonly CellBorderType[] _Borders = new CellBorderType[4];
        private bool _IsLocked = true;
        private TextAlignmentType _VerticalAlignment;
        private int _Number;

        internal Style(ICellStyle style, Action<Style> changed = null)
        {
            if (style != null)
            {
                _IsLocked = style.IsLocked;
                _Borders[(int)BorderType.TopBorder] = style.BorderTop == BorderStyle.None ? CellBorderType.None : CellBorderType.Thin;
                _Borders[(int)BorderType.BottomBorder] = style.BorderBottom == BorderStyle.None ? CellBorderType.None : CellBorderType.Thin;
                _Borders[(int)BorderType.LeftBorder] = style.BorderLeft == BorderStyle.None ? CellBorderType.None : CellBorderType.Thin;
                _Borders[(int)BorderType.RightBorder] = style.BorderRight == BorderStyle.None ? CellBorderType.None : CellBorderType.Thin;
                _VerticalAlignment = style.VerticalAlignment == NPOI.SS.UserModel.VerticalAlignment.Center ? TextAlignmentType.Center : TextAlignmentType.Bottom;
                _Number = style.DataFormat;
            }
            Borders = new Borders(this);
            _Changed = changed;
        }

        public bool IsLocked { get { return _IsLocked; } set { _IsLocked = value; Changed(); } }

        public Borders Borders { get; private set; }

        public TextAlignmentType VerticalAlignment { get { return _VerticalAlignment; } set { _VerticalAlignment = value; Changed(); } }

        public int Number { get { return _Number; } set { _Number = value; Changed(); } }

        internal CellBorderType GetBorder(BorderType type) { return _Borders[(int)type]; }

        internal void SetBorder(BorderType type, CellBorderType value)
        {
            _Borders[(int)type] = value;
            Changed();
        }

        internal string Key { get { return string.Join(",", _IsLocked, string.Join("", _Borders), _VerticalAlignment, _Number); } }

        internal void CopyTo(ICellStyle style)
        {
            style.IsLocked = _IsLocked;
            style.BorderTop = ToBorderStyle(BorderType.TopBorder);
            style.BorderBottom = ToBorderStyle(BorderType.BottomBorder);
            style.BorderLeft = ToBorderStyle(BorderType.LeftBorder);
            style.BorderRight = ToBorderStyle(BorderType.RightBorder);
            style.VerticalAlignment = _VerticalAlignment == TextAlignmentType.Center ? NPOI.SS.UserModel.VerticalAlignment.Center : NPOI.SS.UserModel.VerticalAlignment.Bottom;
            style.DataFormat = (short)_Number;
        }

        /// <summary>
        /// Takes over the parts of another style that the flag names.
        /// </summary>
        internal void Merge(Style style, StyleFlag flag)
        {
            if (flag.Locked) _IsLocked = style._IsLocked;
            if (flag.Borders) style._Borders.CopyTo(_Borders, 0);
            if (flag.VerticalAlignment) _VerticalAlignment = style._VerticalAlignment;
        }

        private BorderStyle ToBorderStyle(BorderType type)
        {
            return _Borders[(int)type] == CellBorderType.Thin ? BorderStyle.Thin : BorderStyle.None;
        }

        private void Changed()
        {
            if (_Changed != null) _Changed(this);
        }
    }

    public class Borders
    {
        private readonly Style _Style;

        internal Borders(Style style)
        {
            _Style = style;
        }

        public Border this[BorderType type] { get { return new Border(_Style, type); } }
    }

    public class Border
    {
        private readonly Style _Style;
        private readonly BorderType _Type;

        internal Border(Style style, BorderType type)
        {
            _Style = style;
            _Type = type;
        }

        public CellBorderType LineStyle
        {
            get { return _Style.GetBorder(_Type); }
            set { _Style.SetBorder(_Type, value); }
        }
    }

    /// <summary>
    /// Which parts of a style ApplyStyle takes over.
    /// </summary>
    public class StyleFlag
    {
        public bool Locked { get; set; }
        public bool Borders { get; set; }
        public bool VerticalAlignment { get; set; }
    }

    /// <summary>
    /// The data validations of a sheet; they are written to the file when the workbook is saved.
    /// </summary>
    public class Validations
    {
        private readonly List<Validation> _List = new List<Validation>();
        private int _Written;

        public int Add()
        {
            _List.Add(new Validation());
            return _List.Count - 1;
        }

        public Validation this[int index] { get { return _List[index]; } }

        internal void Write(ISheet sheet)
        {
            IDataValidationHelper helper = sheet.GetDataValidationHelper();
            for (; _Written < _List.Count; _Written++)
            {
                Validation v = _List[_Written];
                IDataValidationConstraint constraint =
                    v.Type == ValidationType.WholeNumber ? helper.CreateintConstraint((int)v.Operator, v.Formula1, v.Formula2)
                    : v.Type == ValidationType.Decimal ? helper.CreateDecimalConstraint((int)v.Operator, v.Formula1, v.Formula2)
                    : helper.CreateDateConstraint((int)v.Operator, v.Formula1, v.Formula2, null);
                CellRangeAddressList areas = new CellRangeAddressList();
                foreach (CellArea a in v.AreaList)
                    areas.AddCellRangeAddress(a.StartRow, a.StartColumn, a.EndRow, a.EndColumn);
                IDataValidation validation = helper.CreateValidation(constraint, areas);
                validation.CreateErrorBox(v.ErrorTitle, v.ErrorMessage);
                validation.ShowErrorBox = true;
                sheet.AddValidationData(validation);
            }
        }
    }

    /// <summary>
    /// A rule on the values of the cells in its areas, with the error box shown on a breach.
    /// </summary>
    public class Validation
    {
        public Validation()
        {
            AreaList = new List<CellArea>();
        }

        public ValidationType Type { get; set; }
        public OperatorType Operator { get; set; }
        public string Formula1 { get; set; }
        public string Formula2 { get; set; }
        public string ErrorTitle { get; set; }
        public string ErrorMessage { get; set; }
        public List<CellArea> AreaList { get; private set; }
    }

    /// <summary>
    /// A block of cells by its first and last row and column.
    /// </summary>
    public struct CellArea
    {
        public int StartRow;
        public int EndRow;
        public int StartColumn;
        public int EndColumn;
    }

    public enum BorderType { TopBorder, BottomBorder, LeftBorder, RightBorder }

    public enum CellBorderType { None, Thin }

    public enum TextAlignmentType { Bottom, Center }

    public enum ValidationType { WholeNumber, Decimal, Date }

    /// <summary>
    /// Comparison of a validation; values as in the .xls format.
    /// </summary>
    public enum OperatorType { Between }
}
