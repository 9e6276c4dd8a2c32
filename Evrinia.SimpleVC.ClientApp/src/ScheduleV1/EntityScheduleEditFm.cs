/*
 * Turns the view window into an editor. Derived forms supply the cells through DrawCells and
 * EachCell, and this class wires each cell and the pending-acts grid for focus and for drag and
 * drop. A mouse-down sets FocusedActId and FocusedTime, which ShowFocus uses to mark cells and
 * fill the rule list. A move beyond the drag size drags that act, and the drop asks the engine to
 * move, exchange or remove it. AfterEdit reports a refused edit or saves a done one, and the grid
 * is refilled once DoDragDrop returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind.WinForm;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// An editable timetable window: a week grid of TeacherScheduleEditCell, the pending acts, and the
    /// rules and clashes of the focused act. An act dragged onto a cell moves there (onto an act of a
    /// class it shares, the two change places); dragged onto the pending acts, it leaves the timetable.
    /// </summary>
    public abstract class EntityScheduleEditFm : EntityScheduleViewFm
    {
        /// <summary>
        /// Its DataSource is indexed by grid row in ToBeArrangedGrid_MouseDown, so rows and list
        /// items must stay in the same order.
        /// </summary>
        private IGridViewBind<ViewSquadLessonAct> ToBeArrangedBind;
        private IGridViewBind<ViewLsnActRuleSourceItem> RuleBind;
        /// <summary>
        /// Set to inDrop only while DoDragDrop runs in Act_MouseMove; DraggedAct ignores drag data
        /// at any other time.
        /// </summary>
        private ScheduleEditGridState GridState;
        /// <summary>
        /// Holds the AutoId of the focused act, or 0 for none; with 0, Act_MouseMove starts no
        /// drag.
        /// </summary>
        private long FocusedActId;
        /// <summary>
        /// Set to a new VcTime() when focus comes from the pending list rather than from a cell.
        /// </summary>
        private VcTime FocusedTime;
        /// <summary>
        /// The mouse-down point on the pressed control, compared in Act_MouseMove to decide whether
        /// a move is a drag.
        /// </summary>
        private Point DownPoint;

        protected EntityScheduleEditFm()
        {
            InitializeComponent();
            ToBeArrangedBind = new GridViewBind<ViewSquadLessonAct>(ToBeArrangedGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            RuleBind = new GridViewBind<ViewLsnActRuleSourceItem>(RuleGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
        }

        /// <summary>
        /// Read through Design on every use, so it follows the engine of the design currently open.
        /// </summary>
        private static ISlnDsnEngine Engine
        {
            get { return Design.VcEngine; }
        }

        /// <summary>
        /// Draws the grid's cells anew for the open solution.
        /// </summary>
        protected abstract void DrawCells();

        protected abstract IEnumerable<TeacherScheduleEditCell> EachCell();

        /// <summary>
        /// DrawCells makes fresh cells, so the handlers must be attached again after every redraw;
        /// cells made any other way would take neither focus nor drops.
        /// </summary>
        protected override void DrawGrid()
        {
            DrawCells();
            foreach (TeacherScheduleEditCell cell in EachCell())
            {
                cell.AllowDrop = true;
                cell.MouseDown += new MouseEventHandler(Cell_MouseDown);
                cell.MouseMove += new MouseEventHandler(Act_MouseMove);
                cell.DragOver += new DragEventHandler(Cell_DragOver);
                cell.DragDrop += new DragEventHandler(Cell_DragDrop);
            }
        }

        /// <summary>
        /// The first act of each cell decides the cell's combined rule and clash flag; an empty
        /// cell gets AbsRule.Common and no clash. With 3 pending acts, the box title becomes
        /// 待排课节(3). ShowFocus runs last so the focus marks survive the refill.
        /// </summary>
        protected override void ReLoadScheduleData()
        {
            ScheduleFmComm.ViewScheduleBag bag = ScheduleFmComm.GetScheduleBag(Entity);
            foreach (TeacherScheduleEditCell cell in EachCell())
            {
                IList<ViewSquadLessonAct> acts = bag == null ? null : bag.Schedule[cell.Time];
                EnVCLessonActEgn act = acts != null && acts.Count > 0 ? acts[0].Value : null;
                cell.ViewActs = acts;
                cell.Rule = act == null ? AbsRule.Common : RuleOf(act, act.Time);
                cell.IsClash = act != null && Engine.GetActClashSources(act, act.Time).Count > 0;
            }
            ToBeArrangedBind.Binding(bag.ToBeArrangedList);
            ToBeArrangedGb.Text = "待排课节(" + bag.ToBeArrangedList.Count + ")";
            ShowFocus();
        }

        /// <summary>
        /// Combines every rule source the engine reports for the act at that time via
        /// VcCommonLogic.RuleAdd; used for placed acts at their own time and, during a drag, for
        /// every cell.
        /// </summary>
        private static AbsRule RuleOf(EnVCLessonActEgn act, VcTime time)
        {
            List<AbsRule> rules = new List<AbsRule>();
            foreach (VcLsnActRuleSourceItem item in Engine.GetActRuleSources(act, time)) rules.Add(item.Rule);
            return VcCommonLogic.RuleAdd(rules.ToArray());
        }

        /// <summary>
        /// A linear search of the entity's schedule by AutoId; it gives null when no act there has
        /// that id.
        /// </summary>
        private EnVCLessonActEgn FindAct(long actId)
        {
            foreach (EnVCLessonActEgn act in Engine.GetEntitySchedule(Entity))
                if (act.AutoId == actId) return act;
            return null;
        }

        /// <summary>
        /// An act can show in more than one cell, so both ShowFocus and ShowDropStates match by
        /// AutoId rather than by time.
        /// </summary>
        private static bool Holds(TeacherScheduleEditCell cell, EnVCLessonActEgn act)
        {
            if (cell.ViewActs != null)
                foreach (ViewSquadLessonAct view in cell.ViewActs)
                    if (view.AutoId == act.AutoId) return true;
            return false;
        }

        /// <summary>
        /// Marks the focused act's cells (or the focused empty cell) and lists the act's rules and
        /// clashes at its time.
        /// </summary>
        private void ShowFocus()
        {
            EnVCLessonActEgn act = FindAct(FocusedActId);
            foreach (TeacherScheduleEditCell cell in EachCell())
            {
                ScheduleEditCellState state = ScheduleEditCellState.common;
                // With an act focused, every cell holding it is marked: the one at FocusedTime as
                // focused, the others as likeFocused. With none, only the cell at FocusedTime is
                // marked.
                if (act == null ? cell.Time == FocusedTime : Holds(cell, act))
                    state = cell.Time == FocusedTime ? ScheduleEditCellState.focused : ScheduleEditCellState.likeFocused;
                if (cell.State != state) cell.State = state;
            }
            List<ViewLsnActRuleSourceItem> items = new List<ViewLsnActRuleSourceItem>();
            // Only an act placed in the schedule lists rules and clashes; for anything else the
            // list is bound empty.
            if (act != null && act.IsInSchedule)
            {
                foreach (VcLsnActRuleSourceItem item in Engine.GetActRuleSources(act, act.Time)) items.Add(new ViewLsnActRuleSourceItem(item));
                foreach (VcLsnActClashSourceItem item in Engine.GetActClashSources(act, act.Time)) items.Add(new ViewLsnActRuleSourceItem(item));
            }
            RuleBind.Binding(items);
        }

        private void Cell_MouseDown(object sender, MouseEventArgs e)
        {
            TeacherScheduleEditCell cell = (TeacherScheduleEditCell)sender;
            FocusedTime = cell.Time;
            // The cell's first act becomes the focused one; an empty cell gives 0, so pressing it
            // cannot start a drag.
            FocusedActId = cell.ViewActs != null && cell.ViewActs.Count > 0 ? cell.ViewActs[0].AutoId : 0;
            DownPoint = e.Location;
            ShowFocus();
            SendFocusedTime(cell.Time);
        }

        private void ToBeArrangedGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // HitTest gives a RowIndex below 0 off the rows, for example on the header, and that
            // clears the focused act.
            int row = ToBeArrangedGrid.HitTest(e.X, e.Y).RowIndex;
            FocusedActId = row < 0 ? 0 : ToBeArrangedBind.DataSource[row].AutoId;
            FocusedTime = new VcTime();
            DownPoint = e.Location;
            ShowFocus();
        }

        /// <summary>
        /// A move of the pressed mouse beyond the drag size drags the focused act.
        /// </summary>
        private void Act_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || FocusedActId == 0) return;
            // A drag starts once either axis passes the system drag size. For example, with a 4 by
            // 4 size, a move of 3 right and 2 down is still a click, while 5 right starts a drag.
            if (Math.Abs(e.X - DownPoint.X) <= SystemInformation.DragSize.Width && Math.Abs(e.Y - DownPoint.Y) <= SystemInformation.DragSize.Height) return;
            EnVCLessonActEgn act = FindAct(FocusedActId);
            // Fixed or locked acts are never dragged.
            if (act == null || act.IsFixed || act.IsLocked) return;

            // While the act is dragged, each cell shows in its colour the rules of the act there.
            GridState = ScheduleEditGridState.inDrop;
            foreach (TeacherScheduleEditCell cell in EachCell()) cell.Rule = RuleOf(act, cell.Time);
            // With no target yet, only the act's own cells are marked, as drop sources.
            ShowDropStates(act, null);
            // DoDragDrop blocks until the drop or the cancel, and the drop handlers run inside it.
            DoDragDrop(act, DragDropEffects.Move);
            GridState = ScheduleEditGridState.common;
            // The reload replaces the drag colours and per-cell rules with the real state, also
            // after a cancelled drag.
            ReLoadScheduleData();
        }

        /// <summary>
        /// Marks are tried in order: the target cell first. For a double-lesson act, the cell at
        /// the next time after the target comes next. Then come the cells holding the act (the one
        /// at act.Time as source, others like it), and everything else is dropCommon.
        /// </summary>
        private void ShowDropStates(EnVCLessonActEgn act, TeacherScheduleEditCell target)
        {
            foreach (TeacherScheduleEditCell cell in EachCell())
            {
                ScheduleEditCellState state = ScheduleEditCellState.dropCommon;
                if (cell == target) state = ScheduleEditCellState.dropTarget;
                else if (target != null && act.IsDblLessonAct && cell.Time == target.Time.GetNext()) state = ScheduleEditCellState.likeDropTarget;
                else if (Holds(cell, act)) state = cell.Time == act.Time ? ScheduleEditCellState.dropSource : ScheduleEditCellState.likeDropSource;
                if (cell.State != state) cell.State = state;
            }
        }

        /// <summary>
        /// The act this window drags, else null: acts are not dropped on other windows.
        /// </summary>
        private EnVCLessonActEgn DraggedAct(DragEventArgs e)
        {
            return GridState == ScheduleEditGridState.inDrop ? e.Data.GetData(typeof(EnVCLessonActEgn)) as EnVCLessonActEgn : null;
        }

        private void Cell_DragOver(object sender, DragEventArgs e)
        {
            EnVCLessonActEgn act = DraggedAct(e);
            // Any act this window drags is offered to every cell; the engine decides whether the
            // move is allowed.
            e.Effect = act == null ? DragDropEffects.None : DragDropEffects.Move;
            if (act != null) ShowDropStates(act, (TeacherScheduleEditCell)sender);
        }

        private void ToBeArrangedGrid_DragOver(object sender, DragEventArgs e)
        {
            EnVCLessonActEgn act = DraggedAct(e);
            // Only an act already in the schedule may be dropped back onto the pending list.
            e.Effect = act != null && act.IsInSchedule ? DragDropEffects.Move : DragDropEffects.None;
            if (act != null) ShowDropStates(act, null);
        }

        private void Cell_DragDrop(object sender, DragEventArgs e)
        {
            // DragDrop is raised only where DragOver left a Move effect, so foreign data never
            // reaches here through a cell.
            EnVCLessonActEgn act = e.Data.GetData(typeof(EnVCLessonActEgn)) as EnVCLessonActEgn;
            TeacherScheduleEditCell cell = (TeacherScheduleEditCell)sender;
            if (act == null) return;
            EnVCLessonActEgn other = null;
            // Two acts exchange places only when the dragged act is placed and the target holds
            // another act sharing a class with it; if several qualify, the last one listed wins.
            // Every other drop, including a pending act onto a full cell, is a MoveAct.
            if (act.IsInSchedule && cell.ViewActs != null)
                foreach (ViewSquadLessonAct view in cell.ViewActs)
                    if (view.AutoId != act.AutoId && SharesSquad(view.Value, act)) other = view.Value;
            // Focus follows the act to the drop cell, so the reload after DoDragDrop marks it
            // there.
            FocusedActId = act.AutoId;
            FocusedTime = cell.Time;
            AfterEdit(other == null ? Engine.MoveAct(act, cell.Time) : Engine.ExchangeActs(act, other));
        }

        private void ToBeArrangedGrid_DragDrop(object sender, DragEventArgs e)
        {
            EnVCLessonActEgn act = e.Data.GetData(typeof(EnVCLessonActEgn)) as EnVCLessonActEgn;
            if (act == null) return;
            AfterEdit(Engine.RemoveActFromSchedule(act));
        }

        /// <summary>
        /// Tells a refused hand edit; a done one is saved at once when the view style asks for auto-save.
        /// </summary>
        private static void AfterEdit(KeyText<bool> result)
        {
            // The save passes null to SaveSolution and is skipped while
            // ScheduleFmComm.CancelAutoSave is set.
            if (!result.Key) ExUI.ShowErrInfo("调整课节失败, 信息: " + result.Text);
            else if (DrawComm.ViewStyle.AutoSave && !ScheduleFmComm.CancelAutoSave) ScheduleFmComm.SaveSolution(null);
        }

        private static bool SharesSquad(EnVCLessonActEgn act1, EnVCLessonActEgn act2)
        {
            // Tries every pair of class ids: for classes {5, 7} and {7} the pair 7 = 7 gives true.
            foreach (long id1 in act1.SquadLesson.EachSquadId())
                foreach (long id2 in act2.SquadLesson.EachSquadId())
                    if (id1 == id2) return true;
            return false;
        }

        private SplitContainer SideSplit;
        private GroupBox ToBeArrangedGb;
        private DataGridView ToBeArrangedGrid;
        private GroupBox RuleGb;
        private DataGridView RuleGrid;

        /// <summary>
        /// Builds both side lists the same way: read-only, whole-row selection, no row headers,
        /// filling their box.
        /// </summary>
        private static DataGridView NewListGrid(string name)
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Dock = DockStyle.Fill;
            grid.Name = name;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = 23;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            return grid;
        }

        /// <summary>
        /// The side split is docked right, with the pending list above and the rules below. The
        /// pending grid shares Act_MouseMove with the cells, so acts can be dragged from either
        /// place.
        /// </summary>
        private void InitializeComponent()
        {
            SideSplit = new SplitContainer();
            ToBeArrangedGb = new GroupBox();
            ToBeArrangedGrid = NewListGrid("ToBeArrangedGrid");
            RuleGb = new GroupBox();
            RuleGrid = NewListGrid("RuleGrid");
            SuspendLayout();
            SideSplit.Dock = DockStyle.Right;
            SideSplit.Name = "SideSplit";
            SideSplit.Orientation = Orientation.Horizontal;
            SideSplit.Size = new Size(300, 420);
            SideSplit.SplitterDistance = 200;
            SideSplit.Panel1.Controls.Add(ToBeArrangedGb);
            SideSplit.Panel2.Controls.Add(RuleGb);
            ToBeArrangedGb.Controls.Add(ToBeArrangedGrid);
            ToBeArrangedGb.Dock = DockStyle.Fill;
            ToBeArrangedGb.Name = "ToBeArrangedGb";
            ToBeArrangedGb.Text = "待排课节";
            ToBeArrangedGrid.AllowDrop = true;
            ToBeArrangedGrid.MouseDown += new MouseEventHandler(ToBeArrangedGrid_MouseDown);
            ToBeArrangedGrid.MouseMove += new MouseEventHandler(Act_MouseMove);
            ToBeArrangedGrid.DragOver += new DragEventHandler(ToBeArrangedGrid_DragOver);
            ToBeArrangedGrid.DragDrop += new DragEventHandler(ToBeArrangedGrid_DragDrop);
            RuleGb.Controls.Add(RuleGrid);
            RuleGb.Dock = DockStyle.Fill;
            RuleGb.Name = "RuleGb";
            RuleGb.Text = "课节的规则与冲突";
            ClientSize = new Size(900, 420);
            Controls.Add(SideSplit);
            ResumeLayout(false);
        }
    }
}
