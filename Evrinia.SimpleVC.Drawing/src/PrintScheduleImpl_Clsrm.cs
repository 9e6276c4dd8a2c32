/*
 * Prints a classroom's schedule into the given page rectangle. It draws the customer name, then
 * the classroom name, as bold text. It then builds a ScheduleGrid for the solution and fills each
 * cell's text from the lesson at that cell's time. Finally it sizes the grid to the space left and
 * draws it. The grid calls back GetNewBorderCell and GetNewMatterCell to create its cells, so
 * those two methods set the concrete cell types that Print later draws and casts.
 */
using System.Drawing;
using System.Drawing.Printing;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 打印 场地课表。
    /// </summary>
    class PrintScheduleImpl_Clsrm : IPrintSchedule
    {
        
        private ViewEMUser User { get; set; }

        private IDataProviderBaseData BaseDataProvider { get; set; }

        private EntitySchedule<IViewEntity> Data { get; set; }

        private ScheduleViewCfg Config { get; set; }

        public PrintScheduleImpl_Clsrm(ViewEMUser user, IDataProviderBaseData baseDataProvider, EntitySchedule<IViewEntity> data, ScheduleViewCfg config)
        {
            this.User = user;
            this.BaseDataProvider = baseDataProvider;
            this.Data = data;
            this.Config = config;
        }

        public void Print(PrintDocument Doc, Graphics graphics, Rectangle rect)
        {
            // top is a running offset below rect.Top, and each block adds its own height and gap,
            // so the order of the blocks fixes the layout.
            var top = 20;

            var topHeaderRect = new Rectangle(rect.Left, rect.Top + top, rect.Width, 80);
            top += topHeaderRect.Height;
            // The font size is derived from the header height through DrawComm.SuitFontSize, so
            // changing the 80-unit height also changes the text size.
            using (Font font = new Font("宋体", DrawComm.SuitFontSize(topHeaderRect.Height, 1), FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(Color.Black))
                graphics.DrawString(User.CustomerName, font, brush, topHeaderRect, DrawComm.PrintTextFormat);
            top += 10;
            var headerRect = new Rectangle(rect.Left, rect.Top + top, rect.Width, 80);
            top += headerRect.Height;
            using (Font font = new Font("宋体", DrawComm.SuitFontSize(headerRect.Height, 1), FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(Color.Black))
                graphics.DrawString(Data.Entity.Name, font, brush, headerRect, DrawComm.PrintTextFormat);

            // --- --- ---
            var gridDraw = new ScheduleGrid<PrtMatterCellClsrm>(this.Data.Solution.Value, Config.SectionsOrderIsColumn, new dlgNewBorderCell(GetNewBorderCell), new dlgNewScheduleCell(GetNewMatterCell));
            ViewSquadLesson lsn;
            // Each cell's text is built for the classroom view from the lesson found at the cell's
            // time, with its parts separated by CRLF.
            foreach (var cell in gridDraw.EachCell())
            {
                lsn = this.Data.Schedule[cell.Time];
                cell.Text = ViewEntityBuilder.BuildText(lsn, typeof(EnVCClassroom), Config, "\r\n");
            }
            // --- --- ---
            top += 30;
            // Worked example: top reaches 20+80+10+80+30 = 220, so a region 800 wide and 1100 high
            // gives 880, which is then capped at the width of 800, so the grid is never taller
            // than it is wide.
            var height = rect.Height - top;
            height = height > rect.Width ? rect.Width : height;
            gridDraw.Rect = new Rectangle(rect.Left, rect.Top + top, rect.Width, height);
            // Draw
            foreach (var cell in gridDraw.EachBorderCell())
                (cell as PrtBorderCell).Draw(graphics);
            // Border cells are drawn before matter cells, so the matter cells paint over the grid
            // lines.
            foreach (var cell in gridDraw.EachCell())
            {
                cell.Draw(graphics);
            }
        }

        // |||||||||||||||||||||||||||||||||||||||||||||||
        // ||||||||||| Grid GetNewCell ||||||||||||||||||||||||||
        // ||||||||||||||||||||||||||||||||||||||||||||||||

        IScheduleCell GetNewMatterCell(VcTime time)
        {
            // This factory is handed to the grid and gives each schedule cell its time slot.
            return new PrtMatterCellClsrm() { Time = time };
        }

        IScheduleBorderCell GetNewBorderCell()
        {
            return new PrtBorderCell();
        }
    }
}
