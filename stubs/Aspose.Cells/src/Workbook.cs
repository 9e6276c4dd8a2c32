// Stand-in for Aspose.Cells, the paid spreadsheet library: only the types and members that
// TorsaRen.ExcelImportExportImpl_Aspose calls, doing the work through NPOI on .xls (HSSF) workbooks.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.Crypt;
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
    /// <summary>
    /// A workbook; a new one holds one empty sheet, "Sheet1".
    /// </summary>
    public class Workbook
    {
        private readonly Dictionary<string, ICellStyle> _Styles = new Dictionary<string, ICellStyle>();

        public Workbook()
        {
            Book = new HSSFWorkbook();
            Worksheets = new Worksheets(this);
            Worksheets.Add();
        }

        internal HSSFWorkbook Book { get; private set; }

        public Worksheets Worksheets { get; private set; }

        public void Open(string file)
        {
            LoadData(file);
        }

        public void LoadData(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                Book = new HSSFWorkbook(stream);
            }
            _Styles.Clear();
            Worksheets = new Worksheets(this);
            for (int i = 0; i < Book.NumberOfSheets; i++)
                Worksheets.List.Add(new Worksheet(this, Book.GetSheetAt(i)));
        }

        public void Save(string file)
        {
            using (FileStream stream = File.Create(file))
            {
                Write(stream);
            }
        }

        public MemoryStream SaveToStream()
        {
            MemoryStream stream = new MemoryStream();
            Write(stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Structure protection: sheets can't be added, removed or renamed without the password.
        /// </summary>
        public void Protect(ProtectionType type, string password)
        {
            ((ProtectRecord)Book.InternalWorkbook.FindFirstRecordBySid(ProtectRecord.sid)).Protect = true;
            ((PasswordRecord)Book.InternalWorkbook.FindFirstRecordBySid(PasswordRecord.sid)).Password = CryptoFunctions.CreateXorVerifier1(password);
        }

        private void Write(Stream stream)
        {
            foreach (Worksheet sheet in Worksheets)
                sheet.Validations.Write(sheet.Sheet);
            Book.Write(stream, true);
        }

        /// <summary>
        /// One NPOI cell style per distinct style, as .xls holds only about 4000 of them.
        /// </summary>
        internal ICellStyle GetCellStyle(Style style)
        {
            ICellStyle cellStyle;
            string key = style.Key;
            if (!_Styles.TryGetValue(key, out cellStyle))
            {
                cellStyle = Book.CreateCellStyle();
                style.CopyTo(cellStyle);
                _Styles.Add(key, cellStyle);
            }
            return cellStyle;
        }
    }

    /// <summary>
    /// The sheets of a workbook, in tab order.
    /// </summary>
    public class Worksheets : IEnumerable<Worksheet>
    {
        private readonly Workbook _Book;

        internal readonly List<Worksheet> List = new List<Worksheet>();

        internal Worksheets(Workbook book)
        {
            _Book = book;
        }

        public Worksheet this[int index] { get { return List[index]; } }

        /// <summary>
        /// Adds a sheet named "SheetN" and returns its index.
        /// </summary>
        public int Add()
        {
            int n = List.Count + 1;
            while (_Book.Book.GetSheet("Sheet" + n) != null) n++;
            Add("Sheet" + n);
            return List.Count - 1;
        }

        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(_Book, _Book.Book.CreateSheet(name));
            List.Add(sheet);
            return sheet;
        }

        public void Clear()
        {
            while (_Book.Book.NumberOfSheets > 0) _Book.Book.RemoveSheetAt(0);
            List.Clear();
        }

        public IEnumerator<Worksheet> GetEnumerator() { return List.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }

    public class Worksheet
    {
        private readonly Workbook _Book;

        internal Worksheet(Workbook book, ISheet sheet)
        {
            _Book = book;
            Sheet = sheet;
            Cells = new Cells(book, sheet);
            Protection = new Protection();
            Validations = new Validations();
        }

        internal ISheet Sheet { get; private set; }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { _Book.Book.SetSheetName(_Book.Book.GetSheetIndex(Sheet), value); }
        }

        public Cells Cells { get; private set; }

        public bool IsGridlinesVisible
        {
            get { return Sheet.DisplayGridlines; }
            set { Sheet.DisplayGridlines = value; }
        }

        public Protection Protection { get; private set; }

        public Validations Validations { get; private set; }
    }

    /// <summary>
    /// What a protected sheet still allows. These rights only count once the sheet is protected,
    /// and the .xls written through HSSF has no place for them, so they are kept here only.
    /// </summary>
    public class Protection
    {
        public bool IsDeletingColumnsAllowed { get; set; }
        public bool IsDeletingRowsAllowed { get; set; }
        public bool IsInsertingColumnsAllowed { get; set; }
        public bool IsInsertingRowsAllowed { get; set; }
    }

    public enum ProtectionType
    {
        Structure
    }
}
