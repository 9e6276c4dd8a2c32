/*
 * Writes the open solution's timetables to an Excel workbook or to a Word document based on a
 * template. Both paths get each entity's schedule from design.VcEngine rather than the cache, and
 * turn each period's acts into text with ViewEntityBuilder and DrawComm.ViewStyle.ExportCfg. That
 * text comes from Texts. The week layout comes from Week, which wraps NowSolution, so both exports
 * need an open solution and its engine. Excel builds one DataTable per entity kind and hands the
 * DataSet to BindToExcelImpl. Word copies the template, then opens it with the Open XML SDK and
 * adds a title and a table for each entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.ExcelImportExportImpl_Aspose;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic.ScheduleDesign
{
    /// <summary>
    /// Exports of the open solution's timetables, as the export options of the view style say.
    /// </summary>
    public partial class SolutionMng
    {
        /// <summary>
        /// Builds a new wrapper on each read, so the export methods store it once in a local
        /// variable.
        /// </summary>
        private VcSolution Week { get { return new VcSolution(design.NowSolution); } }

        /// <summary>
        /// Day text by the week's recycle mode, then the section's description, then its order
        /// number.
        /// </summary>
        private static string PeriodText(VcTime time, VcTimeRecycleMode mode)
        {
            return VcTime.DayToText(time.Day, mode) + time.Section.GetDescription() + time.SectionsOrder;
        }

        /// <summary>
        /// The texts of an entity's timetable by period.
        /// </summary>
        private VcTimeMatrix<string> Texts(ISlnEntity entity, Type viewKind, string lineSep)
        {
            // Only enabled periods get an entry. Because the schedule comes from the engine, acts
            // it holds but has not saved are exported too.
            VcTimeMatrix<string> texts = new VcTimeMatrix<string>();
            IList<EnVCLessonActEgn> acts = design.VcEngine.GetEntitySchedule(entity);
            foreach (VcTimeValue<IList<EnVCLessonActEgn>> item in VcCommonLogic.ActListToSchedule(acts).EachEnabled())
            {
                List<ViewSquadLessonAct> views = new List<ViewSquadLessonAct>();
                foreach (EnVCLessonActEgn act in item.Value) views.Add(new ViewSquadLessonAct(design.Cache, act));
                // lineSep joins the acts of one period. Excel passes a space to keep a cell on one
                // line, and Word passes "\n", which Cell turns into line breaks.
                texts[item.Time] = ViewEntityBuilder.BuildText(views, viewKind, DrawComm.ViewStyle.ExportCfg, lineSep);
            }
            return texts;
        }

        /// <summary>
        /// One row per class (sheet 班级课表) and per teacher (sheet 教师课表), one column per period,
        /// a layout that mail merge can use.
        /// </summary>
        public KeyText<bool> ExportSolution_Excel(string excelFileName)
        {
            DataSet data = new DataSet();
            // Classes and teachers go to separate sheets, each with every cached entity of its
            // kind.
            data.Tables.Add(ExportTable("班级课表", design.Cache.ListSquad(), typeof(EnVCSquad)));
            data.Tables.Add(ExportTable("教师课表", design.Cache.ListTeacher(), typeof(EnVCTeacher)));
            return new BindToExcelImpl().DataSetToExcel(data, excelFileName);
        }

        private DataTable ExportTable<T>(string name, IList<T> entities, Type viewKind) where T : ISlnEntity, IViewEntity
        {
            DataTable table = new DataTable(name);
            VcSolution week = Week;
            table.Columns.Add("名称");
            // The header and every row walk week.EachTime() in the same order, so column 1 onward
            // lines up with the same periods.
            foreach (VcTime time in week.EachTime()) table.Columns.Add(PeriodText(time, week.Value.RecycleMode));
            foreach (T entity in entities)
            {
                VcTimeMatrix<string> texts = Texts(entity, viewKind, " ");
                DataRow row = table.NewRow();
                row[0] = entity.Name;
                int column = 1;
                foreach (VcTime time in week.EachTime()) row[column++] = texts[time];
                table.Rows.Add(row);
            }
            return table;
        }

        public KeyText<bool> ExportSolution_WordSqd(string fileName, string templateFileName, HashSet20<long> idSet)
        {
            // Keeps cached classes whose ids are in idSet, in cache order. Ids with no cached
            // class are ignored.
            return ExportWord(fileName, templateFileName, SGLinq.Where(design.Cache.ListSquad(), x => idSet.Contains(x.AutoId)), typeof(EnVCSquad));
        }

        public KeyText<bool> ExportSolution_WordTch(string fileName, string templateFileName, HashSet20<long> idSet)
        {
            return ExportWord(fileName, templateFileName, SGLinq.Where(design.Cache.ListTeacher(), x => idSet.Contains(x.AutoId)), typeof(EnVCTeacher));
        }

        /// <summary>
        /// A copy of the .docx template with, for each entity, its name and its timetable as a table
        /// (a row per period, a column per day), each on a page of its own.
        /// </summary>
        private KeyText<bool> ExportWord<T>(string fileName, string templateFileName, IEnumerable<T> entities, Type viewKind) where T : ISlnEntity, IViewEntity
        {
            try
            {
                // The output file is overwritten if it exists; the template itself is only read.
                File.Copy(templateFileName, fileName, true);
                VcSolution week = Week;
                List<int> days = new List<int>();
                SortedDictionary<int, VcTime> periods = new SortedDictionary<int, VcTime>();
                // days keeps each day once, in first-seen order. periods is keyed by Int32Value %
                // 100, so times sharing that remainder make one row; the last one seen is kept,
                // and rows follow ascending key.
                foreach (VcTime time in week.EachTime())
                {
                    if (!days.Contains(time.Day)) days.Add(time.Day);
                    periods[time.Int32Value % 100] = time;
                }
                using (WordprocessingDocument doc = WordprocessingDocument.Open(fileName, true))
                {
                    Body body = doc.MainDocumentPart.Document.Body;
                    // In a WordprocessingML body the section properties must stay the last child,
                    // so new content goes before them. It is only appended at the end when the
                    // template has none.
                    OpenXmlElement end = body.GetFirstChild<SectionProperties>();
                    bool first = true;
                    foreach (T entity in entities)
                    {
                        VcTimeMatrix<string> texts = Texts(entity, viewKind, "\n");
                        Paragraph title = new Paragraph(new Run(new Text(entity.Name + " 课表")));
                        // A page break starts every title but the first, so each entity begins on
                        // a new page.
                        if (!first) title.PrependChild(new Run(new Break { Type = BreakValues.Page }));
                        first = false;
                        Table table = new Table(new TableProperties(new TableBorders(
                            new TopBorder { Val = BorderValues.Single }, new BottomBorder { Val = BorderValues.Single },
                            new LeftBorder { Val = BorderValues.Single }, new RightBorder { Val = BorderValues.Single },
                            new InsideHorizontalBorder { Val = BorderValues.Single }, new InsideVerticalBorder { Val = BorderValues.Single })));
                        // Empty top-left cell above the period labels, then one header cell per
                        // day.
                        TableRow header = new TableRow(Cell(""));
                        foreach (int day in days) header.Append(Cell(VcTime.DayToText(day, week.Value.RecycleMode)));
                        table.Append(header);
                        foreach (VcTime period in periods.Values)
                        {
                            TableRow row = new TableRow(Cell(period.Section.GetDescription() + period.SectionsOrder));
                            // Each cell is looked up with a new VcTime made from the column's day
                            // and the row's section and order.
                            foreach (int day in days) row.Append(Cell(texts[new VcTime(day, period.Section, period.SectionsOrder)]));
                            table.Append(row);
                        }
                        if (end == null) body.Append(title, table);
                        else
                        {
                            body.InsertBefore(title, end);
                            body.InsertBefore(table, end);
                        }
                    }
                    // Saved before the using block disposes the document.
                    doc.MainDocumentPart.Document.Save();
                }
                return new KeyText<bool>(true);
            }
            catch (Exception ex)
            {
                // Any failure, from copying the template through saving, comes back as false with
                // the exception's message.
                return new KeyText<bool>(false, ex.Message);
            }
        }

        private static TableCell Cell(string text)
        {
            Paragraph paragraph = new Paragraph();
            // Null text becomes an empty cell. Lines split on '\n' go in one run with a Break
            // between them; for example "Math\nRoom 3" gives Text, Break, Text.
            string[] lines = (text ?? string.Empty).Split('\n');
            Run run = new Run();
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.Append(new Break());
                run.Append(new Text(lines[i]));
            }
            paragraph.Append(run);
            return new TableCell(paragraph);
        }
    }
}
