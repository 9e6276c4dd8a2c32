using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// The timetable of one entity, as it is printed.
    /// </summary>
    public class EntitySchedule<T>
    {
        public T Entity { get; set; }

        public VcSolution Solution { get; set; }

        /// <summary>
        /// The lesson at each time; an empty time holds null.
        /// </summary>
        public VcTimeMatrix<ViewSquadLesson> Schedule { get; set; }

        /// <summary>
        /// The classes the entity is head teacher of, or the head teacher of the class.
        /// </summary>
        public IList<VcSquadHeadTch> HeadTeacherList { get; set; }
    }

    /// <summary>
    /// Draws one printed page.
    /// </summary>
    interface IPrintSchedule
    {
        void Print(PrintDocument doc, Graphics graphics, Rectangle rect);
    }

    /// <summary>
    /// The document that prints the timetables, one page each. One instance is shared, so the page
    /// setup holds for every print.
    /// </summary>
    public class PrintDoc : PrintDocument
    {
        private static PrintDoc instance;

        private int pageIndex;

        public static PrintDoc GetInstance()
        {
            return instance ?? (instance = new PrintDoc());
        }

        public ViewEMUser User { get; set; }

        public IDataProviderBaseData BaseDataProvider { get; set; }

        public IList<EntitySchedule<IViewEntity>> Schedules { get; set; }

        public ScheduleViewCfg Config { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            pageIndex = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (Schedules == null || pageIndex >= Schedules.Count) return;
            GetPrinter(Schedules[pageIndex]).Print(this, e.Graphics, e.MarginBounds);
            pageIndex++;
            e.HasMorePages = pageIndex < Schedules.Count;
        }

        /// <summary>
        /// The page of a class or a teacher has its own form; a classroom's and a course's show the
        /// classes, teachers and courses at each time.
        /// </summary>
        private IPrintSchedule GetPrinter(EntitySchedule<IViewEntity> data)
        {
            ISlnEntity entity = data.Entity.SourceEntity;
            if (entity is EnVCSquad) return new PrintScheduleImpl_Sqd(User, BaseDataProvider, data, Config);
            if (entity is EnVCTeacher) return new PrintScheduleImpl_Tch(User, BaseDataProvider, data, Config);
            return new PrintScheduleImpl_Clsrm(User, BaseDataProvider, data, Config);
        }
    }

    /// <summary>
    /// A printed header: a framed box with its text.
    /// </summary>
    class PrtBorderCell : IScheduleBorderCell
    {
        public string Text { get; set; }
        public bool Visible { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public void Draw(Graphics graphics)
        {
            PrtMatterCell.DrawBox(graphics, new Rectangle(Left, Top, Width, Height), Text, 1);
        }
    }

    /// <summary>
    /// A printed time: a framed box with the lesson's text.
    /// </summary>
    class PrtMatterCell : IScheduleCell
    {
        public VcTime Time { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// The number of lines the font is sized for.
        /// </summary>
        protected virtual int LineNum
        {
            get { return Text == null ? 1 : Text.Split('\n').Length; }
        }

        public void Draw(Graphics graphics)
        {
            DrawBox(graphics, new Rectangle(Left, Top, Width, Height), Text, LineNum);
        }

        /// <summary>
        /// Frames the rectangle and centres the text in it, at a size that fits the lines in its
        /// height and the longest line in its width.
        /// </summary>
        internal static void DrawBox(Graphics graphics, Rectangle rect, string text, int lineNum)
        {
            graphics.DrawRectangle(Pens.Black, rect);
            if (string.IsNullOrEmpty(text)) return;
            int chars = 1;
            foreach (string line in text.Split('\n')) chars = Math.Max(chars, line.Trim().Length);
            float size = Math.Min(DrawComm.SuitFontSize(rect.Height, lineNum), DrawComm.SuitFontSize(rect.Width, chars));
            using (Font font = new Font("宋体", size))
                graphics.DrawString(text, font, Brushes.Black, rect, DrawComm.PrintTextFormat);
        }
    }

    class PrtMatterCellTch : PrtMatterCell
    {
    }

    class PrtMatterCellClsrm : PrtMatterCell
    {
    }

    /// <summary>
    /// A printed time of a class timetable; all its times are sized for the lines the cfg shows.
    /// </summary>
    class PrtMatterCellSqd : PrtMatterCell
    {
        public ScheduleViewCfg Config { get; set; }

        protected override int LineNum
        {
            get { return ViewEntityBuilder.GetTextLineNum(typeof(EnVCSquad), Config); }
        }
    }
}
