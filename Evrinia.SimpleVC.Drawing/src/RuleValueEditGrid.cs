/*
 * A user control that builds a grid of editable time cells from the solution's times and lets the
 * user paint the current rule onto cells with the left mouse button, or erase them with the right.
 * The grid is built once, in Load or on first use of Values or Clear, and Solution, ColorCfg and
 * ScheduleCfg must be set before that happens. After that it is laid out to fill the padded client
 * area. Values reads the non-empty cells out as time/rule pairs and writes a list back over a
 * cleared grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using System.ComponentModel;
using TorsaRen;
using TorsaRen.Extend;
using System.Drawing;

namespace Evrinia.SimpleVC.Drawing
{
    public partial class RuleValueEditGrid : UserControl
    {
        public RuleValueEditGrid()
        {
            InitializeComponent();
        }

        bool _ReadOnly;
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; }
        }

        AbsRule _NowRule;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AbsRule NowRule
        {
            get { return _NowRule; }
            set 
            { 
                _NowRule = value;

                // NowRule may be set before the grid exists, so the border color is skipped here
                // and applied later when Load reassigns the property.
                if (Grid != null) (Grid.TopBorderCell as ScheduleBorderCell).BackColor = ColorCfg.RuleToColor(_NowRule);
            }
        }

        ScheduleGrid<RuleValueEditCell> Grid;

        ColorConfig _ColorCfg;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColorConfig ColorCfg
        {
            get { return _ColorCfg; }
            set { _ColorCfg = value; }
        }

        ScheduleViewCfg _ScheduleCfg;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleViewCfg ScheduleCfg
        {
            get { return _ScheduleCfg; }
            set { _ScheduleCfg = value; }
        }

        VcSolution _Solution;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VcSolution Solution
        {
            get { return _Solution; }
            set { _Solution = value; }
        }


        private void RuleGrid_Load(object sender, EventArgs e)
        {
            // The Grid check lets Load run more than once harmlessly. Values and Clear call it
            // directly, and the real Load event can still fire afterwards.
            if (DesignMode || ExComponentModel.DesignMode || Grid != null) return;
            if (Solution == null || ColorCfg == null || ScheduleCfg == null) throw new Exception(this.GetType().Name +
                "_Load前必须设定Solution、ColorCfg、ScheduleCfg DesignMode = " + DesignMode);


            // The two factories parent every border and matter cell to this control, which is what
            // lets GetChildAtPoint find them in cell_MouseMove.
            Grid = new ScheduleGrid<RuleValueEditCell>(Solution.Value, ScheduleCfg.SectionsOrderIsColumn, GetNewBorderCell, GetNewMatterCell);
            foreach (RuleValueEditCell cell in Grid.EachCell())
            {
                cell.MouseMove += new MouseEventHandler(cell_MouseMove);
                // MouseDown shares the handler so a single click paints a cell, not only a drag.
                cell.MouseDown += new MouseEventHandler(cell_MouseMove);
            }

            // Reassigning replays the setter, so a rule chosen before the grid existed now colors
            // the top border cell.
            NowRule = _NowRule;
            // Lays the grid out at once, because Resize only fires when the size later changes.
            RuleGrid_Resize(null, null);
        }
        IScheduleBorderCell GetNewBorderCell()
        {
            ScheduleBorderCell bd = new ScheduleBorderCell();
            bd.Parent = this;

            return bd;
        }
        IScheduleCell GetNewMatterCell(VcTime time)
        {
            RuleValueEditCell cell = new RuleValueEditCell(ColorCfg, time);
            cell.Parent = this;
            return cell;
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<VcTimeValue<AbsRule>> Values
        {
            get
            {
                if (Grid == null) RuleGrid_Load(this, null);
                List<VcTimeValue<AbsRule>> values = new List<VcTimeValue<AbsRule>>();
                foreach ( RuleValueEditCell cell in Grid.EachCell())
                {
                    // Cells whose value equals 0 are treated as empty and left out of the result.
                    if (cell.Value == 0) continue;
                    VcTimeValue<AbsRule> v = new VcTimeValue<AbsRule>();
                    v.Time = cell.Time;
                    v.Value = cell.Value;
                    values.Add(v);
                }
                return values;
            }
            set
            {
                if (Grid == null) RuleGrid_Load(this, null);
                foreach (RuleValueEditCell cell in Grid.EachCell())
                {
                    // Every cell is reset first, so assigning replaces the whole contents rather
                    // than merging. A null list just clears the grid, and items at times the grid
                    // does not enable are dropped.
                    cell.Value = 0;
                }
                if (value != null)
                {
                    foreach (VcTimeValue<AbsRule> item in value)
                    {
                        if (Grid.TimeIsEnabled(item.Time)) Grid[item.Time].Value = item.Value;
                    }
                }
            }
        }

        void cell_MouseMove(object sender, MouseEventArgs e)
        {
            if (ReadOnly) return;
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right) return;
            RuleValueEditCell cell;
            // While a button is held, the pressed cell keeps receiving the mouse events. The point
            // is therefore mapped from the sender to screen to this control to find the cell under
            // the pointer. For example, a sender at x=100 reporting x=130 hits whichever cell lies
            // at x=230.
            Control c = this.GetChildAtPoint(this.PointToClient((sender as Control).PointToScreen(e.Location)));
            if (c is RuleValueEditCell)
                cell = c as RuleValueEditCell;
            else return;
            if (e.Button == MouseButtons.Left)
                cell.Value = NowRule;
            else cell.Value = 0;  //右键擦除
        }

        private void RuleGrid_Resize(object sender, EventArgs e)
        {
            if (DesignMode || Grid == null) return;
            // For example, a 264×174 control with padding 5 on every side gives a 254×164 grid
            // starting at (5,5).
            Grid.Rect = new Rectangle(
                this.Padding.Left,
                this.Padding.Top,
                this.Width - this.Padding.Left - this.Padding.Right,
                this.Height - this.Padding.Top - this.Padding.Bottom);

        }

        public void Clear()
        {
            if (Grid == null) RuleGrid_Load(this, null);
            foreach (RuleValueEditCell cell in Grid.EachCell())
                cell.Value = 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // In design mode the control's Name is drawn as a placeholder instead of a grid.
            if (DesignMode || Ex.DesignMode) e.Graphics.DrawString(Name,
                new Font("宋体", 12, FontStyle.Regular), new SolidBrush(Color.Black), ClientRectangle, DrawComm.PrintTextFormat);


            base.OnPaint(e);
        }

    }
}
