/*
 * Builds and lays out a timetable grid with one cell for each time slot of a solution and border
 * (header) cells for days and for the periods of each part of the day. The constructor calls
 * CreateMattes, which makes every cell through the supplied factory delegates and places each
 * header on an abstract unit grid. Setting Rect turns those units into pixels, with days as
 * columns (vertical) or rows (horizontal), and moves every header and cell. The header arrays and
 * unit counts built once by CreateMattes are shared by the layout, enumeration and Dispose
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen;

namespace Evrinia.SimpleVC.Drawing
{
    public class ScheduleGrid<Cell> : IDisposable where Cell : class,IScheduleCell
    {
        /// <summary>
        /// Unit span of each day header and each period row; a separator row between parts spans
        /// one unit.
        /// </summary>
        protected  const int cRate = 3;
        /// <summary>
        /// Slot 0 holds the corner header and slots 1 to 14 hold up to fourteen day headers; an
        /// empty slot is null.
        /// </summary>
        protected BorderCellDirect[]   DayOfWeekBorder = new BorderCellDirect[15];
        /// <summary>
        /// Slot [part, 0] holds the separator before that part and [part, n] the header of period
        /// n, so a part can hold at most six periods here.
        /// </summary>
        protected BorderCellDirect[,] SectionBorder = new BorderCellDirect[4, 7];

        protected VcSolution solution;
        /// <summary>
        /// Number of unit columns: one for the corner plus one per active day.
        /// </summary>
        protected int DayOfWeekCellCount;
        /// <summary>
        /// Number of unit rows: the corner height plus cRate per period plus one per separator.
        /// </summary>
        protected int SectionCellCount;

        /// <summary>
        /// Position of a header on the unit grid: Clm and Row are its origin, Wdh and Hgh its span,
        /// Day and Section tell which day or period it labels.
        /// </summary>
        protected class BorderCellDirect
        {
            public IScheduleBorderCell Border { get; set; }
            public int Clm { get; set; }
            public int Row { get; set; }
            public int Wdh { get; set; }
            public int Hgh { get; set; }
            public int Day { get; set; }
            public int Section { get; set; }
        }

        /// <summary>
        /// Area of the last layout, trimmed to whole multiples of the unit size.
        /// </summary>
        Rectangle rect = new Rectangle(0, 0, 0, 0);

        /// <summary>
        /// 方案时间网格
        /// </summary>
        /// <param name="solution">方案</param>
        /// <param name="isHorizontal">true横向,false纵向</param>
        /// <param name="getNewBorderCell">创建合课单元的创建函数</param>
        /// <param name="getNewCell">创建课程单元的创建函数</param>
        public ScheduleGrid(EnVCSolution solution, bool isHorizontal, dlgNewBorderCell getNewBorderCell, dlgNewScheduleCell getNewCell)
        {
            this.solution = new VcSolution(solution);

            this.IsHorizontal = isHorizontal;

            this.GetNewBorderCell = getNewBorderCell;
            this.GetNewCell = getNewCell;
            CreateMattes();
        }

        protected dlgNewBorderCell GetNewBorderCell { get; private set; }
        protected dlgNewScheduleCell GetNewCell { get; private set; }

        protected VcTimeMatrix<IScheduleCell> CellMatrix { get; set; }


        /// <summary>
        /// Must run before any layout or enumeration, because the layout and enumeration methods
        /// read CellMatrix and the header arrays it fills.
        /// </summary>
        protected void CreateMattes()
        {
            CellMatrix = new VcTimeMatrix<IScheduleCell>();
            IScheduleCell cell;
            foreach (VcTime time in solution.EachTime())
            {
                cell = GetNewCell(time);
                // Rejecting other types here lets the indexer cast with "as" without ever
                // returning null for a created cell.
                if (!(cell is Cell)) throw new Exception("创建的Cell必须是类型：" + typeof(Cell).Name);
                CellMatrix[time] = cell;
            }
            DayOfWeekCellCount = 1;
            SectionCellCount = cRate;
            BorderCellDirect borderCell = new BorderCellDirect()
            {
                Border = GetNewBorderCell(),
                Clm = DayOfWeekCellCount - 1,
                Row = 0,
                Wdh = 1,
                Hgh = cRate
            };
            // The corner header is always present, so TopBorderCell can read slot 0 without a null
            // check.
            DayOfWeekBorder[0] = borderCell;
            // In this mode, day d goes to slot 2d+1 and day d+7 to slot 2d+2, so the columns run
            // day 0, day 7, day 1, day 8 and so on, and each first-week day sits beside its
            // second-week partner.
            if (solution.Value.RecycleMode == VcTimeRecycleMode.SDWeeks)
                for (int day = 0; day < 7; day++)
                {
                    if (solution.ActiveDayArr[day])
                    {
                        DayOfWeekCellCount++;
                        borderCell = new BorderCellDirect()
                        {
                            Border = GetNewBorderCell(),
                            Clm = DayOfWeekCellCount - 1,
                            Row = 0,
                            Wdh = 1,
                            Hgh = cRate,
                            Day = day
                        };
                        borderCell.Border.Text = VcTime.DayToText(day, solution.Value.RecycleMode);
                        DayOfWeekBorder[day * 2 + 1] = borderCell;
                    }
                    if (solution.ActiveDayArr[day + 7])
                    {
                        DayOfWeekCellCount++;
                        borderCell = new BorderCellDirect()
                        {
                            Border = GetNewBorderCell(),
                            Clm = DayOfWeekCellCount - 1,
                            Row = 0,
                            Wdh = 1,
                            Hgh = cRate,
                            Day = day + 7
                        };
                        borderCell.Border.Text = VcTime.DayToText(day + 7, solution.Value.RecycleMode);
                        DayOfWeekBorder[day * 2 + 2] = borderCell;
                    }
                }

            else
                for (int day = 0; day < 14; day++)
                    if (solution.ActiveDayArr[day])
                    {
                        DayOfWeekCellCount++;
                        borderCell = new BorderCellDirect()
                        {
                            Border = GetNewBorderCell(),
                            Clm = DayOfWeekCellCount - 1,
                            Row = 0,
                            Wdh = 1,
                            Hgh = cRate,
                            Day = day
                        };
                        borderCell.Border.Text = VcTime.DayToText(day, solution.Value.RecycleMode);
                        DayOfWeekBorder[day + 1] = borderCell;
                    }

            // This becomes true after the first non-empty part of day. A separator row is
            // therefore added before every non-empty part except the first.
            // Example: parts with 4 and 4 periods give 3 + 12 + 1 + 12 = 28 units.
            bool afterFirst = false;
            for (int section = 0; section < 4; section++)
                if (solution.SectionSizeArr[section] > 0)
                {
                    if (afterFirst)
                    {
                        // A separator spans every column, with Wdh set to the full column count
                        // and a height of one unit.
                        borderCell = new BorderCellDirect()
                        {
                            Border = GetNewBorderCell(),
                            Clm = 0,
                            Row = SectionCellCount,
                            Wdh = DayOfWeekCellCount,
                            Hgh = 1
                        };
                        SectionBorder[section, 0] = borderCell;
                        SectionCellCount++;
                    }

                    for (int secNo = 1; secNo <= solution.SectionSizeArr[section]; secNo++)
                    {
                        borderCell = new BorderCellDirect()
                        {
                            Border = GetNewBorderCell(),
                            Clm = 0,
                            Row = SectionCellCount,
                            Wdh = 1,
                            Hgh = cRate,
                            Section = secNo
                        };
                        // Only the first period of a part carries the part's description, for
                        // example a description followed by " 1", and later periods show just
                        // their number.
                        borderCell.Border.Text = secNo == 1
                            ? ExEnum.GetDescription((VcTimeDaysSection)section) + " " + secNo
                            : secNo.ToString();

                        // Period numbers start at 1, matching the SectionsOrder value that the
                        // layout methods use to find a time's row.
                        SectionBorder[section, secNo] = borderCell;

                        SectionCellCount += cRate;
                    }
                    afterFirst = true;
                }

        }


        /// <summary>
        /// 时间是否可用
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool TimeIsEnabled(VcTime time)
        {
            return solution.TimeIsEnabled(time, false);
        }

        /// <summary>
        /// 查找指定时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public Cell this[VcTime time]
        {
            // CreateMattes has checked each stored cell's type, so this cast succeeds for every
            // time the solution yields.
            get { return this.CellMatrix[time] as Cell; }
        }

        public IEnumerable<Cell> EachCell()
        {
            foreach (VcTime time in solution.EachTime())
                yield return this[time];
        }

        /// <summary>
        /// Day headers come first in slot order, then part headers row by row over [part, slot].
        /// </summary>
        public IEnumerable<IScheduleBorderCell> EachBorderCell()
        {
            foreach (BorderCellDirect x in DayOfWeekBorder)
            {
                if (x != null)
                    yield return x.Border;
            }

            foreach (BorderCellDirect x in SectionBorder)
                if (x != null)
                    yield return x.Border;
        }


 
        public IScheduleBorderCell TopBorderCell { get { return DayOfWeekBorder[0].Border; } }

        /// <summary>
        /// 设置和返回数据区矩形
        /// </summary>
        public Rectangle Rect
        {
            get { return rect; }
            // Every header and cell is hidden while it is moved and made visible afterwards, so a
            // cell hidden before this assignment ends up visible.
            set
            {

                foreach (IScheduleBorderCell cell in EachBorderCell())
                    cell.Visible = false;
                foreach (Cell cell in EachCell())
                    cell.Visible = false;

                if (IsHorizontal)
                    SetRect_Horizontal(value);
                else
                    SetRect_Vertical(value);

                foreach (IScheduleBorderCell cell in EachBorderCell())
                    cell.Visible = true;
                foreach (Cell cell in EachCell())
                    cell.Visible = true;
          
            }
        }

        /// <summary>
        /// ture横向、false纵向
        /// </summary>
        bool IsHorizontal { get; set; }

        void SetRect_Vertical(Rectangle rect)
        {
            // Integer division fixes a whole-pixel unit, and the stored rect shrinks to match.
            // Example: a width of 800 over 6 columns gives 133 per unit and a width of 798; a
            // height of 600 over 28 rows gives 21 per unit and a height of 588.
            int width = rect.Width / DayOfWeekCellCount;
            int height = rect.Height / SectionCellCount;
            this.rect = new Rectangle(rect.X, rect.Y, width * DayOfWeekCellCount, height * SectionCellCount);

            foreach (BorderCellDirect x in DayOfWeekBorder)
                if (x != null)
                {
                    // First-week headers move right by 2 pixels and all day headers lose 2 pixels
                    // of width. Example with 100-pixel units: day 0 covers 102 to 200, day 7
                    // covers 200 to 298 and day 1 starts at 302, so the two days of a pair touch
                    // and pairs are 4 pixels apart.
                    x.Border.Left = rect.Left + width * x.Clm
                        + (solution.Value.RecycleMode == VcTimeRecycleMode.SDWeeks && x.Day < 7 ? 2 : 0);
                    x.Border.Top = rect.Top + height * x.Row;
                    x.Border.Width = width - (solution.Value.RecycleMode == VcTimeRecycleMode.SDWeeks ? 2 : 0);
                    x.Border.Height = height * x.Hgh;
                }

            // Bounds are read from the array, so every slot is visited, including unused null
            // ones, which are skipped.
            for (int i = SectionBorder.GetLowerBound(0); i <= SectionBorder.GetUpperBound(0); i++)
                for (int j = SectionBorder.GetLowerBound(1); j <= SectionBorder.GetUpperBound(1); j++)
                {
                    BorderCellDirect x = SectionBorder[i, j];
                    if (x != null)
                    {
                        x.Border.Left = rect.Left + width * x.Clm;
                        x.Border.Top = rect.Top + height * x.Row;
                        x.Border.Width = width * x.Wdh;
                        x.Border.Height = height * x.Hgh;
                    }
                }

            foreach (VcTime time in solution.EachTime())
            {
                // Skip(1) leaves out the corner, whose Day keeps its default of 0 and would
                // otherwise match day 0. First throws if the time's day has no header.
                BorderCellDirect x = DayOfWeekBorder.Skip(1).First(a => a != null && a.Day == time.Day);
                this[time].Left = rect.Left + width * x.Clm + (solution.Value.RecycleMode == VcTimeRecycleMode.SDWeeks && x.Day < 7 ? 2 : 0);
                // The cell takes the top row and the height of its period header, which are cRate
                // units.
                this[time].Top = rect.Top + height * SectionBorder[(int)time.Section, time.SectionsOrder].Row;
                this[time].Width = width - (solution.Value.RecycleMode == VcTimeRecycleMode.SDWeeks ? 2 : 0);
                this[time].Height = height * SectionBorder[(int)time.Section, time.SectionsOrder].Hgh;
            }


        }

        void SetRect_Horizontal(Rectangle rect)
        {
            // The same unit trimming as the vertical layout but with the axes swapped: each
            // header's Clm becomes its row, its Row becomes its column, and its spans swap too.
            int width = rect.Width / SectionCellCount;
            int height = rect.Height / DayOfWeekCellCount;
            this.rect = new Rectangle(rect.X, rect.Y, width * SectionCellCount, height * DayOfWeekCellCount);

            foreach (BorderCellDirect x in DayOfWeekBorder)
                if (x != null)
                {
                    x.Border.Left = rect.Left;
                    x.Border.Top = rect.Top + height * x.Clm
                        + (solution.Value.RecycleMode == VcTimeRecycleMode.SDWeeks && x.Day < 7 ? 2 : 0);
                    // Day headers here span cRate units across and one unit down, with the 2-pixel
                    // shift and gap applied vertically.
                    x.Border.Width = width * x.Hgh;
                    x.Border.Height = height - (solution.Value.RecycleMode == VcTimeRecycleMode.SDWeeks ? 2 : 0);
                }

            for (int i = SectionBorder.GetLowerBound(0); i <= SectionBorder.GetUpperBound(0); i++)
                for (int j = SectionBorder.GetLowerBound(1); j <= SectionBorder.GetUpperBound(1); j++)
                {
                    BorderCellDirect x = SectionBorder[i, j];
                    if (x != null)
                    {
                        x.Border.Left = rect.Left + width * x.Row;
                        x.Border.Top = rect.Top;
                        // A separator becomes one unit wide and as tall as every day row.
                        x.Border.Width = width * x.Hgh;
                        x.Border.Height = height * x.Wdh;
                    }
                }

            foreach (VcTime time in solution.EachTime())
            {
                BorderCellDirect x = DayOfWeekBorder.Skip(1).First(a => a != null && a.Day == time.Day);
                // Each cell's column comes from its period header and its row from its day header,
                // mirroring the vertical layout.
                this[time].Left = rect.Left + width * SectionBorder[(int)time.Section, time.SectionsOrder].Row;
                this[time].Top = rect.Top + height * x.Clm + (solution.Value.RecycleMode == VcTimeRecycleMode.SDWeeks && x.Day < 7 ? 2 : 0);
                this[time].Width = width * SectionBorder[(int)time.Section, time.SectionsOrder].Hgh;
                this[time].Height = height - (solution.Value.RecycleMode == VcTimeRecycleMode.SDWeeks ? 2 : 0);
            }

        }

        #region IDispose
        /// <summary>
        /// Only headers and cells that implement IDisposable are disposed; the solution wrapper is
        /// left as it is.
        /// </summary>
        public void Dispose()
        {
         

            foreach (BorderCellDirect x in DayOfWeekBorder)
                if (x != null && x.Border is IDisposable)
                    ((IDisposable)x.Border).Dispose();

            foreach (BorderCellDirect x in SectionBorder)
                if (x != null && x.Border is IDisposable)
                    ((IDisposable)x.Border).Dispose();

   

            foreach (VcTime time in solution.EachTime())
                if (this[time] is IDisposable)
                    ((IDisposable)this[time]).Dispose();
        }
        #endregion
    }
}
