/*
 * User control that hosts a schedule grid of editable cells and keeps it sized to the control.
 * DrawGridCells replaces any previous grid with one built for the given solution and stores the
 * style and data providers the cells need, then sizes the grid. The indexer and EachCell pass
 * through to that grid; until DrawGridCells runs, Grid is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1 {
    /// <summary>
    /// 课表
    /// </summary>
    public class SquadScheduleEditGrid : UserControl {
        private ScheduleGrid<SquadScheduleEditCell> Grid;

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // SqdScheduleGrid
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Name = "SquadScheduleEditGrid";
            this.Size = new System.Drawing.Size(360, 264);
            this.Resize += new System.EventHandler(this.SqdScheduleGrid_Resize);
            this.ResumeLayout(false);

        }

        public SquadScheduleEditGrid() {
            InitializeComponent();
        }

        private IScheduleBorderCell GetNewBorderCell() {
            return new ScheduleBorderCell { Parent = this };
        }

        public SquadScheduleEditCell this[VcTime time] {
            
    get {
            return Grid[time];
        }
        }

        public IEnumerable<SquadScheduleEditCell> EachCell() {
            foreach (var cell in Grid.EachCell()) yield return cell;
        }

        private void SqdScheduleGrid_Resize(object sender, EventArgs e) {
            if (DesignMode || Ex.DesignMode  || Grid == null) return;
            // The grid fills the control minus Padding; e.g. Width 360 with padding 5 on each side
            // gives a rectangle 350 wide starting at x 5.
            Grid.Rect = new Rectangle(Padding.Left, Padding.Top,
                                      Width - Padding.Left - Padding.Right,
                                      Height - Padding.Top - Padding.Bottom);
        }

        private IScheduleCell GetNewMatterCell(VcTime time) {
            // Reads ViewStyleMng, so DrawGridCells assigns it before building the grid that calls
            // this factory.
            return new SquadScheduleEditCell(ViewStyleMng,time) { Parent = this };
        }

        private VcSolution Solution { get; set; }
        private ViewStyleMng ViewStyleMng { get; set; }
        private IDataProviderBaseData BaseDataView { get; set; }
        private IDataProviderLesson LessonView { get; set; }

        public void DrawGridCells(EnVCSolution solution, ViewStyleMng viewStyleMng, IDataProviderBaseData baseDataView, IDataProviderLesson lessonView) {
            // The previous grid is disposed before its replacement is created.
            if (Grid != null) Grid.Dispose();
 
            Solution = new VcSolution(solution);
            ViewStyleMng = viewStyleMng;
            BaseDataView = baseDataView;
            LessonView = lessonView;
            Grid = new ScheduleGrid<SquadScheduleEditCell>(Solution.Value, ViewStyleMng.UICfg.SectionsOrderIsColumn,
                                                          GetNewBorderCell, GetNewMatterCell);

            // Sizes the new grid at once instead of waiting for the next Resize event.
            SqdScheduleGrid_Resize(null, null);
        }



        protected override void OnPaint(PaintEventArgs e) {
            // At design time the control only draws its own name.
            if (DesignMode || Ex.DesignMode) e.Graphics.DrawString(Name, new Font("宋体", 12), new SolidBrush(Color.Black), ClientRectangle,DrawComm.PrintTextFormat);
            base.OnPaint(e);
        }
    }
}
