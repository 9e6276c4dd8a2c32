/*
 * Writes Excel files through the export library and reads them back with NPOI to check sheet
 * names, header texts, cell values, date formats, cell locking and data validation. EtpPerson
 * describes its columns with Excel attributes and OrmRoom only with ORM attributes, so both ways a
 * type can be described are exported. Each test writes to its own temporary .xls file, which
 * Dispose deletes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using TorsaRen.ExcelImportExport;
using TorsaRen.ExcelImportExportImpl_Aspose;
using TorsaRen.Framework.ORM;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The sheet name comes from this attribute; columns follow Sequence, not declaration order, so
    /// Birthday is third.
    /// </summary>
    [ExcelSheet(Name = "人员")]
    public class EtpPerson
    {
        [ExcelColumn(Title = "生日", Sequence = 3)]
        public DateTime Birthday { get; set; }

        [ExcelColumn(Title = "姓名", Sequence = 1)]
        public string Name { get; set; }

        /// <summary>
        /// Stored as the given true and false texts, not as a boolean cell.
        /// </summary>
        [ExcelColumnBoolean(Title = "在职", Sequence = 2, TrueString = "是", FalseString = "否")]
        public bool Active { get; set; }

        [ExcelColumn(Title = "课时", Sequence = 4)]
        public int Count { get; set; }

        /// <summary>
        /// No column attribute, so Note is left out: the header has four columns.
        /// </summary>
        public string Note { get; set; }
    }

    /// <summary>
    /// No sheet attribute, so its exported sheet is named after the class.
    /// </summary>
    public class OrmRoom
    {
        [OrmProperty(Title = "教室", Sequence = 1)]
        public string Name { get; set; }

        [OrmProperty(Title = "容量", Sequence = 2)]
        public int Size { get; set; }
    }

    public class ExcelTests : IDisposable
    {
        /// <summary>
        /// A new GUID name per test instance; xUnit creates one instance per test, so tests do not
        /// share files.
        /// </summary>
        private readonly string _File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
        private readonly ExcelImportExportImpl _Excel = new ExcelImportExportImpl();
        private static readonly DateTime Day = new DateTime(2024, 3, 1);

        public void Dispose()
        {
            // File.Delete does not throw when the file is missing, as after the refused template.
            File.Delete(_File);
        }

        private static HSSFWorkbook Read(Stream stream)
        {
            // The workbook is fully read before the using block disposes the stream.
            using (stream) return new HSSFWorkbook(stream);
        }

        private static string[] Texts(ISheet sheet, int row)
        {
            List<string> texts = new List<string>();
            // Only cells that exist in the row are listed, in column order, as DataFormatter shows
            // them, so numbers come out as text, 40 as "40".
            foreach (ICell cell in sheet.GetRow(row).Cells)
                texts.Add(new DataFormatter().FormatCellValue(cell));
            return texts.ToArray();
        }

        private static void AssertDate(ICell cell)
        {
            // A date cell is a number with a date format, so both the format and the value are
            // checked.
            Assert.True(DateUtil.IsCellDateFormatted(cell));
            Assert.Equal(Day, cell.DateCellValue);
        }

        [Fact]
        public void ExportPlane_WritesSheetHeaderAndValuesInSequence()
        {
            List<EtpPerson> people = new List<EtpPerson>
            {
                new EtpPerson { Name = "张三", Active = true, Birthday = Day, Count = 12, Note = "x" },
                new EtpPerson { Name = "李四", Active = false, Birthday = Day, Count = 3 },
            };
            Assert.True(_Excel.ExportPlane(_File, people).Key);

            HSSFWorkbook book = Read(File.OpenRead(_File));
            ISheet sheet = book.GetSheetAt(0);
            Assert.Equal(1, book.NumberOfSheets);
            Assert.Equal("人员", sheet.SheetName);
            // Header order follows Sequence: 姓名 1, 在职 2, 生日 3, 课时 4.
            Assert.Equal(new[] { "姓名", "在职", "生日", "课时" }, Texts(sheet, 0));
            Assert.Equal("是", sheet.GetRow(1).GetCell(1).StringCellValue);
            Assert.Equal("否", sheet.GetRow(2).GetCell(1).StringCellValue);
            AssertDate(sheet.GetRow(1).GetCell(2));
            Assert.Equal(12, sheet.GetRow(1).GetCell(3).NumericCellValue);
            // LastRowNum is zero-based: header row 0 and two data rows give 2.
            Assert.Equal(2, sheet.LastRowNum);
        }

        [Fact]
        public void ExportHeterogeneity_WritesOneSheetPerType()
        {
            IList<IList> lists = new List<IList>
            {
                new List<OrmRoom> { new OrmRoom { Name = "101", Size = 40 } },
                new List<EtpPerson>(),
            };
            // Each list becomes one sheet in the given order; the empty list still gets its sheet
            // with a header.
            Assert.True(_Excel.ExportHeterogeneity(_File, lists).Key);

            HSSFWorkbook book = Read(File.OpenRead(_File));
            Assert.Equal("OrmRoom", book.GetSheetAt(0).SheetName);
            Assert.Equal(new[] { "教室", "容量" }, Texts(book.GetSheetAt(0), 0));
            Assert.Equal(new[] { "101", "40" }, Texts(book.GetSheetAt(0), 1));
            Assert.Equal("人员", book.GetSheetAt(1).SheetName);
            Assert.Equal(new[] { "姓名", "在职", "生日", "课时" }, Texts(book.GetSheetAt(1), 0));
        }

        [Fact]
        public void CreateTempletHeterogeneity_RefusesRepeatedSheetName()
        {
            // EtpPerson twice means two sheets with one name, which is refused; the message names
            // the sheet and no file is written.
            var r = _Excel.CreateTempletHeterogeneity(_File, new List<Type> { typeof(EtpPerson), typeof(OrmRoom), typeof(EtpPerson) });
            Assert.False(r.Key);
            Assert.Contains("人员", r.Text);
            Assert.False(File.Exists(_File));
        }

        [Fact]
        public void ExcelOperate_BordersTheHeaderLocksTheGivenColumnAndRangeAndValidatesWithNumericBounds()
        {
            // The first sheet is styled through an ExcelOperateImpl instance and the added second
            // one through the static ExcelOperate methods, and both must come out the same.
            var book = new Aspose.Cells.Workbook();
            book.Worksheets.Add("静态");
            // Each sheet gets a 3 × 4 block, rows 0 to 2, so row 3 must still be absent after
            // styling.
            foreach (var sheet in book.Worksheets)
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 4; c++) sheet.Cells[r, c].PutValue(r + "," + c);
            var impl = book.Worksheets[0];
            var op = new ExcelOperateImpl(impl, 2, 4);
            op.LockColumn(impl, 2);
            op.LockRange(impl, 1, 0, 2, 2);
            // Column 3 takes whole numbers from 1 to 100; column 1 any float.
            op.SetColumnInt32(impl, 3, 1, 100);
            op.SetColumnFloat(impl, 1);
            var plain = book.Worksheets[1];
            ExcelOperate.SetStyle(plain);
            ExcelOperate.LockColumn(plain, 2);
            ExcelOperate.LockRange(plain, 1, 0, 2, 2);
            ExcelOperate.SetColumnInt32(plain, 3, 1, 100);
            ExcelOperate.SetColumnFloat(plain, 1);
            // Aspose saves the .xls and NPOI reads it back, so the checks see what was stored in
            // the file.
            book.Save(_File);

            HSSFWorkbook read = Read(File.OpenRead(_File));
            for (int i = 0; i < 2; i++)
            {
                ISheet sheet = read.GetSheetAt(i);
                // The header cell in row 0 has a thin bottom border and is locked.
                Assert.Equal(BorderStyle.Thin, sheet.GetRow(0).GetCell(3).CellStyle.BorderBottom);
                Assert.True(sheet.GetRow(0).GetCell(3).CellStyle.IsLocked);
                Assert.Null(sheet.GetRow(3));
                // Locked: column 2 and the block of row 1, columns 0 and 1; the rest of the body is open.
                Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(c => sheet.GetRow(1).GetCell(c).CellStyle.IsLocked));
                Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(c => sheet.GetRow(2).GetCell(c).CellStyle.IsLocked));
                // Validations are read in the order they were set: the int rule first, then the
                // float rule.
                var constraints = sheet.GetDataValidations().Select(x => (DVConstraint)x.ValidationConstraint).ToList();
                Assert.Equal(new[] { 1.0, 100 }, new[] { constraints[0].Value1, constraints[0].Value2 });
                // With no bounds given, the float rule's bounds lie beyond ±1e38, so any float
                // passes.
                Assert.True(constraints[1].Value1 < -1e38 && constraints[1].Value2 > 1e38);
            }
        }

        [Fact]
        public void DataSetToExcel_WritesTablesToFileAndStream()
        {
            DataSet data = new DataSet();
            // The table name becomes the sheet name and the column names the header.
            DataTable table = data.Tables.Add("课程");
            table.Columns.Add("名称");
            table.Columns.Add("课时", typeof(int));
            table.Columns.Add("开始", typeof(DateTime));
            table.Rows.Add("数学", 5, Day);
            BindToExcelImpl bind = new BindToExcelImpl();

            Assert.True(bind.DataSetToExcel(data, _File).Key);
            // The same checks run on the file and on the stream the other overload returns; Read
            // disposes that stream.
            foreach (HSSFWorkbook book in new[] { Read(File.OpenRead(_File)), Read(bind.DataSetToExcel(data)) })
            {
                ISheet sheet = book.GetSheetAt(0);
                Assert.Equal("课程", sheet.SheetName);
                Assert.Equal(new[] { "名称", "课时", "开始" }, Texts(sheet, 0));
                Assert.Equal("数学", sheet.GetRow(1).GetCell(0).StringCellValue);
                // Typed columns keep their type: the int is a numeric cell and the DateTime a
                // date-formatted one.
                Assert.Equal(5, sheet.GetRow(1).GetCell(1).NumericCellValue);
                AssertDate(sheet.GetRow(1).GetCell(2));
            }
        }
    }
}
