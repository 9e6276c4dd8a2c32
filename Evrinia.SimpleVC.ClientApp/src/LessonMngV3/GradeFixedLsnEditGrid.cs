using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// The week grid of a grade's fixed acts, one GradeFixedLsnEditCell per period of the solution.
    /// </summary>
    public class GradeFixedLsnEditGrid : UserControl
    {
        /// <summary>
        /// Null until DrawGridCells is called.
        /// </summary>
        private ScheduleGrid<GradeFixedLsnEditCell> Grid;
        private ViewStyleMng ViewStyleMng;

        public GradeFixedLsnEditGrid()
        {
            Resize += (s, e) => GridResize();
        }

        public GradeFixedLsnEditCell this[VcTime time]
        {
            get { return Grid[time]; }
        }

        public IEnumerable<GradeFixedLsnEditCell> EachCell()
        {
            return Grid.EachCell();
        }

        public IEnumerable<GradeFixedLsnEditCell> EachFocusedCell()
        {
            return SGLinq.Where(Grid.EachCell(), x => x.IsFocused);
        }

        /// <summary>
        /// Builds the cells of the solution's periods, replacing any grid drawn before.
        /// </summary>
        public void DrawGridCells(EnVCSolution solution, ViewStyleMng viewStyleMng)
        {
            if (Grid != null) Grid.Dispose();
            ViewStyleMng = viewStyleMng;
            Grid = new ScheduleGrid<GradeFixedLsnEditCell>(solution, viewStyleMng.UICfg.SectionsOrderIsColumn,
                () => new ScheduleBorderCell { Parent = this },
                time => new GradeFixedLsnEditCell(ViewStyleMng.ColorCfg, time) { Parent = this });
            GridResize();
        }

        private void GridResize()
        {
            if (DesignMode || Ex.DesignMode || Grid == null) return;
            Grid.Rect = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
        }
    }
}
