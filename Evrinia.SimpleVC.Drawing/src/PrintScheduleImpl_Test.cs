/*
 * Prints a schedule page: the entity name is drawn as a bold title, then a ScheduleGrid built from
 * the solution lays out cells below it, and each cell draws itself. The grid is given the two
 * factory methods here, which create the print cell types that Print later casts to.
 */
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
namespace Evrinia.SimpleVC.Drawing
{
    class PrintScheduleImpl_Test :  IPrintSchedule
    {
        ViewEMUser User { get; set; }
        IDataProviderBaseData BaseData { get; set; }
        EntitySchedule<IViewEntity> Data { get; set; }
        ScheduleViewCfg Config { get; set; }

        public PrintScheduleImpl_Test(ViewEMUser user, IDataProviderBaseData baseData, EntitySchedule<IViewEntity> data, ScheduleViewCfg config)
        {
            User = user;
            BaseData = baseData;
            Data = data;
            Config = config;
        }

        #region IPrinter 成员

        public void Print(PrintDocument Doc, Graphics graphics, Rectangle rect)
        {
            // The title band starts 20 units below the top and is 100 tall, ending at 120, which
            // leaves a 10-unit gap before the grid at 130.
            Rectangle TitleRect = new Rectangle(rect.Left, rect.Top + 20, rect.Width, 100);
            using (Font font = new Font("宋体", DrawComm.SuitFontSize(TitleRect.Height, 1), FontStyle.Bold))
            using (SolidBrush brush = new SolidBrush(Color.Black))
                graphics.DrawString(Data.Entity.Name, font, brush, TitleRect, DrawComm.PrintTextFormat);
            ScheduleGrid<PrtMatterCell> grid = new ScheduleGrid<PrtMatterCell>(
                Data.Solution.Value,  Config.SectionsOrderIsColumn, GetNewBorderCell, GetNewMatterCell);
            // The height is capped at the width: an 800 by 1100 area gives 970, which is cut to
            // 800.
            grid.Rect = new Rectangle(rect.Left, rect.Top + 130, rect.Width, rect.Height - 130 > rect.Width ? rect.Width : rect.Height - 130);
            foreach (IScheduleBorderCell cell in grid.EachBorderCell())
            {
                (cell as PrtBorderCell).Draw(graphics);
            }
            // These are drawn after the border cells, so they paint over them where the two
            // overlap.
            foreach (PrtMatterCell cell in grid.EachCell())
            {
                cell.Draw(graphics);
            }
        }

        private IScheduleCell GetNewMatterCell(VcTime time)
        {
            return new PrtMatterCell() { Time = time };
        }

        private IScheduleBorderCell GetNewBorderCell()
        {
            return new PrtBorderCell();
        }

        #endregion
    }
}
