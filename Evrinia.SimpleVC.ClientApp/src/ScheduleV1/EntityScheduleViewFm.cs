/*
 * Shows an entity's timetable on a ScheduleGrid laid over GridPanel, built by DrawGrid and filled
 * from the schedule bag by ReLoadScheduleData. Load does both once. UIMessageHandler redoes both
 * on layout messages, or only the refill on schedule messages. The window stays bound to its
 * solution: any message that arrives outside design mode, or while another solution is open,
 * closes it. NewGrid is the builder that derived grids share, and clicks send the focused time on
 * to the rest of the UI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// The view-only timetable window of an entity: a week grid of ClassroomScheduleViewCell, drawn
    /// anew and refilled on the UI messages, closed when its solution or design mode ends. The edit
    /// windows derive from it with their own grid.
    /// </summary>
    public class EntityScheduleViewFm : Form, IEntityScheduleFm, IUIModule
    {
        protected Panel GridPanel;
        /// <summary>
        /// Keeps the current grid, whatever its cell type, so the next NewGrid can dispose it.
        /// </summary>
        private IDisposable Grid;
        /// <summary>
        /// Refits the latest grid to GridPanel on resize; it stays null until the first grid is
        /// built.
        /// </summary>
        private Action LayoutGrid;
        private ScheduleGrid<ClassroomScheduleViewCell> ViewGrid;

        public EntityScheduleViewFm()
        {
            InitializeComponent();
        }

        public ISlnEntity Entity { get; protected set; }

        /// <summary>
        /// Whether the cells show the lessons (a special classroom) or only how many there are.
        /// </summary>
        protected bool IsProfessionalClassroom { get; set; }

        protected static IScheduleDesignBizLogic Design
        {
            get { return WinFmApp.BizLogic.ScheduleDesign; }
        }

        private bool IsOfOpenSolution()
        {
            // An entity of solution 12 keeps its window only while the open solution's AutoId is
            // 12.
            return WinFmApp.BizLogic.Mode == ClientBizLogicMode.SolutionDesign && Design.NowSolution != null
                && Design.NowSolution.AutoId == Entity.SolutionId;
        }

        private void EntityScheduleViewFm_Load(object sender, EventArgs e)
        {
            Text = ViewEntityBuilder.GetViewEntity(Design.BaseDataMng.BaseDataProvider, Entity).Name + " 课表";
            DrawGrid();
            ReLoadScheduleData();
        }

        /// <summary>
        /// The floating timetable follows the active window.
        /// </summary>
        private void EntityScheduleViewFm_Activated(object sender, EventArgs e)
        {
            if (IsOfOpenSolution()) WinFmApp.BizLogic.UI.UIMessageHandler(Message_UI.ITEM_NEWSELECTED, Entity);
        }

        public void UIMessageHandler(Message_UI message, object data)
        {
            // Messages can still arrive after the window is closed; a disposed window ignores
            // them.
            if (IsDisposed) return;
            if (!IsOfOpenSolution())
            {
                Close();
                return;
            }
            // These messages change how cells look, so the grid is rebuilt; the schedule, lock and
            // reload messages below only refill it.
            if (message == Message_UI.SolutionChanged || message == Message_UI.ViewStyleChanged ||
                message == Message_UI.HIGLIGHT_ENABLED || message == Message_UI.SQUAD_COMBINE_COMPERE_MODE_CHANGED)
            {
                DrawGrid();
                ReLoadScheduleData();
            }
            else if (message == Message_UI.ScheduleSome || message == Message_UI.LockMng || message == Message_UI.DATA_RELOADED)
                ReLoadScheduleData();
        }

        /// <summary>
        /// Lays a new week grid of the open solution on GridPanel, each cell made by newCell.
        /// </summary>
        protected ScheduleGrid<TCell> NewGrid<TCell>(Func<VcTime, TCell> newCell) where TCell : Control, IScheduleCell
        {
            // The previous grid is disposed before a new one is built on the same panel.
            if (Grid != null) Grid.Dispose();
            // Both factories set Parent to GridPanel, so each border cell and cell lands on the
            // panel as it is made.
            ScheduleGrid<TCell> grid = new ScheduleGrid<TCell>(Design.NowSolution, DrawComm.ViewStyle.UICfg.SectionsOrderIsColumn,
                () => new ScheduleBorderCell { Parent = GridPanel },
                time =>
                {
                    TCell cell = newCell(time);
                    cell.Parent = GridPanel;
                    return cell;
                });
            Grid = grid;
            // The closure captures this grid, so later resizes fit the newest one.
            LayoutGrid = () => grid.Rect = GridPanel.ClientRectangle;
            LayoutGrid();
            return grid;
        }

        private void GridPanel_Resize(object sender, EventArgs e)
        {
            if (LayoutGrid != null) LayoutGrid();
        }

        protected virtual void DrawGrid()
        {
            ViewGrid = NewGrid(time => new ClassroomScheduleViewCell(DrawComm.ViewStyle, IsProfessionalClassroom, time));
            foreach (ClassroomScheduleViewCell cell in ViewGrid.EachCell())
                cell.MouseDown += new MouseEventHandler(ViewCell_MouseDown);
        }

        protected virtual void ReLoadScheduleData()
        {
            ScheduleFmComm.ViewScheduleBag bag = ScheduleFmComm.GetScheduleBag(Entity);
            // With no bag, every cell is left empty.
            foreach (ClassroomScheduleViewCell cell in ViewGrid.EachCell())
                cell.ViewActs = bag == null ? null : bag.Schedule[cell.Time];
        }

        private void ViewCell_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the pressed cell is set as focused; every other cell is cleared.
            foreach (ClassroomScheduleViewCell cell in ViewGrid.EachCell())
                cell.IsFocuse = cell == sender;
            SendFocusedTime(((ClassroomScheduleViewCell)sender).Time);
        }

        /// <summary>
        /// Tells the floating timetable the time the user focused.
        /// </summary>
        protected void SendFocusedTime(VcTime time)
        {
            WinFmApp.BizLogic.UI.UIMessageHandler(Message_UI.SET_FOCUSED_TIME, time);
        }

        private void InitializeComponent()
        {
            GridPanel = new Panel();
            SuspendLayout();
            GridPanel.Dock = DockStyle.Fill;
            GridPanel.Name = "GridPanel";
            GridPanel.Resize += new EventHandler(GridPanel_Resize);
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(600, 420);
            Controls.Add(GridPanel);
            Name = "EntityScheduleViewFm";
            Activated += new EventHandler(EntityScheduleViewFm_Activated);
            Load += new EventHandler(EntityScheduleViewFm_Load);
            ResumeLayout(false);
        }
    }
}
