/*
 * Prints a squad's schedule into the given page rectangle. It draws the customer name, then a
 * second header holding the squad name and any head teachers. Below that it builds a ScheduleGrid
 * for the solution, fills each cell's text from the lesson at that cell's time, sizes the grid to
 * the remaining space and draws it. The grid creates its cells through GetNewBorderCell and
 * GetNewMatterCell, and the matter cells created here also carry the view config.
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
    /// 打印 班级课表。
    /// </summary>
    class PrintScheduleImpl_Sqd : IPrintSchedule
    {

        private ViewEMUser User { get; set; }

        private IDataProviderBaseData BaseDataProvider { get; set; }

        private EntitySchedule<IViewEntity> Data { get; set; }

        private ScheduleViewCfg Config { get; set; }

        public PrintScheduleImpl_Sqd(ViewEMUser user, IDataProviderBaseData baseDataProvider, EntitySchedule<IViewEntity> data, ScheduleViewCfg config)
        {
            this.User = user;
            this.BaseDataProvider = baseDataProvider;
            this.Data = data;
            this.Config = config;
        }

        public void Print(PrintDocument Doc, Graphics graphics, Rectangle rect)
        {
            // top is a running offset below rect.Top, and each block adds its height and gap in
            // drawing order.
            var top = 20;

            var headerTopRect = new Rectangle(rect.Left, rect.Top + top, rect.Width, 80);
            top += headerTopRect.Height;
            using (Font font = new Font("宋体", DrawComm.SuitFontSize(headerTopRect.Height, 1), FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(Color.Black))
                graphics.DrawString(User.CustomerName, font, brush, headerTopRect, DrawComm.PrintTextFormat);
            top += 10;
            // The second header is 60 high, lower than the 80-unit first header, so SuitFontSize
            // yields a smaller font for it.
            var headerRect = new Rectangle(rect.Left, rect.Top + top, rect.Width, 60);
            top += headerRect.Height;
            var tchName = Data.Entity.Name;
            // With head teachers present, ExString.Combination joins their teacher names with a
            // comma after two spaces and the label, e.g. squad A with teachers X and Y prints "A
            // 班主任：X,Y". With a null or empty list, only the squad name is printed.
            if (Data.HeadTeacherList != null && Data.HeadTeacherList.Count > 0)
                tchName = tchName + "  班主任：" + ExString.Combination(",", Data.HeadTeacherList, x => x.Teacher.Name);
            using (Font font = new Font("宋体", DrawComm.SuitFontSize(headerRect.Height, 1), FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(Color.Black))
                graphics.DrawString(tchName, font, brush, headerRect, DrawComm.PrintTextFormat);
            // --- --- ---
            var gridDraw = new ScheduleGrid<PrtMatterCellSqd>(this.Data.Solution.Value, Config.SectionsOrderIsColumn, new dlgNewBorderCell(GetNewBorderCell), new dlgNewScheduleCell(GetNewMatterCell));
            ViewSquadLesson lsn;
            foreach (var cell in gridDraw.EachCell())
            {
                lsn = this.Data.Schedule[cell.Time];
                // The text for each cell is built for the squad view from the lesson at that
                // cell's time, with its parts separated by CRLF.
                cell.Text = ViewEntityBuilder.BuildText(lsn, typeof(EnVCSquad), Config, "\r\n");
            }
            // --- --- ---
            top += 30;
            // top reaches 20+80+10+60+30 = 200, and the grid takes the rest of the height, but
            // never more than rect.Width.
            var height = rect.Height - top;
            height = height > rect.Width ? rect.Width : height;
            gridDraw.Rect = new Rectangle(rect.Left, rect.Top + top, rect.Width, height);
            // Draw
            foreach (var cell in gridDraw.EachBorderCell())
                (cell as PrtBorderCell).Draw(graphics);
            // Borders are painted first, so the cell contents are drawn on top of them.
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
            // Unlike the classroom and teacher factories, this one also gives each squad cell the
            // shared Config.
            return new PrtMatterCellSqd() { Time = time, Config = this.Config };
        }

        IScheduleBorderCell GetNewBorderCell()
        {
            return new PrtBorderCell();
        }
    }
}
