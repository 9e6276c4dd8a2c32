/*
 * A label that shows one time of a teacher's timetable in the edit grid. Setting state, clash,
 * rule or acts repaints the cell. Refresh turns these into text and colours, and OnPaint draws the
 * border, drag markers and badges. The border and badges depend only on the first act at this
 * time, while the text lists every act. The grid places the cell through the explicit
 * IScheduleCell members, which forward to the label's own visibility and bounds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using System.Drawing;
using Evrinia.SimpleVC.Drawing;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class TeacherScheduleEditCell : Label, IScheduleCell
    {
        ScheduleEditCellState _State;
        bool _IsClash;
        AbsRule _Rule;
        IList<ViewSquadLessonAct> _ViewActs;

        /// <summary>
        /// Supplies the UI and colour settings, and must be non-null before the first Refresh or
        /// paint.
        /// </summary>
        ViewStyleMng _styleMng;
        private ViewStyleMng StyleMng
        {
            get { return _styleMng; }
            set { _styleMng = value; }
        }

        /// <summary>
        /// The time slot this cell stands for, fixed at construction.
        /// </summary>
        VcTime _time;
        public VcTime Time
        {
            get { return _time; }
            private set { _time = value; }
        }

        /// <summary>
        /// Each of these four setters calls Refresh, so setting all four in turn refreshes four
        /// times.
        /// </summary>
        public ScheduleEditCellState State
        {
            get { return _State; }
            set
            {
                _State = value;
                this.Refresh();
            }
        }

        public bool IsClash
        {
            get { return _IsClash; }
            set
            {
                _IsClash = value;
                this.Refresh();
            }
        }

        public AbsRule Rule
        {
            get { return _Rule; }
            set
            {
                _Rule = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// May be null or empty; both cases are shown as an empty cell.
        /// </summary>
        public IList<ViewSquadLessonAct> ViewActs
        {
            get { return _ViewActs; }
            set
            {
                _ViewActs = value;
                this.Refresh();
            }
        }

        public TeacherScheduleEditCell(ViewStyleMng styleMng, VcTime time)
        {
            this.StyleMng = styleMng;
            this.Time = time;

            // OnPaint draws its own 3D border, so the label's own border is turned off.
            this.AutoSize = false;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ViewSquadLessonAct act = (_ViewActs != null && _ViewActs.Count > 0) ? _ViewActs[0] : null;
            RectBorder type = RectBorder.Common;
            // The two cells of a double lesson share one border. The cell at the act's own time
            // gets the left side (sections in columns) or the top; the other cell gets the right
            // or the bottom. For example, a double lesson whose act time is period 3 opens at
            // period 3 and closes at period 4.
            if (act != null && act.Value.IsDblLessonAct)
            {
                VcTime time = act.Value.Time;
                if (time == Time)
                {
                    type = StyleMng.UICfg.SectionsOrderIsColumn ? RectBorder.Left : RectBorder.Top;
                }
                else
                {
                    type = StyleMng.UICfg.SectionsOrderIsColumn ? RectBorder.Right : RectBorder.Bottom;
                }
            }

            DrawComm.DrawBorder_3D(this, e.Graphics, type);

            // A 5-pixel line across the top marks drag state: dropSource and likeDropTarget use
            // DropTargetActs, while dropTarget and likeDropSource use DropSourceActs.
            Pen p;
            if (State == ScheduleEditCellState.dropSource ||
                State == ScheduleEditCellState.likeDropTarget)
            {
                using (p = new Pen(StyleMng.ColorCfg.DropTargetActs, 5))
                    e.Graphics.DrawLine(p, 1, 1, this.Width - 1, 1);
            }
            else if (State == ScheduleEditCellState.dropTarget ||
                     State == ScheduleEditCellState.likeDropSource)
            {
                using (p = new Pen(StyleMng.ColorCfg.DropSourceActs, 5))
                    e.Graphics.DrawLine(p, 1, 1, this.Width - 1, 1);
            }

            if (act != null)
            {
                // Fixed takes precedence over locked, so at most one of the two marks is drawn.
                if (act.Value.IsFixed)
                    DrawComm.DrawFixed(this, e.Graphics);
                else if (act.Value.IsLocked)
                    DrawComm.DrawLocked(this, e.Graphics);

                // An act shared by more than one class gets a small bold blue mark near the
                // lower-left corner, 15 pixels above the bottom edge.
                if (act.Value.SquadLesson.SquadCount > 1)
                {
                    using (p = new Pen(Color.Blue))
                    using (Font font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Bold))
                    using (SolidBrush brush = new SolidBrush(Color.Blue))
                        e.Graphics.DrawString("合", font, brush, 2, this.Height - 15, System.Drawing.StringFormat.GenericDefault);
                }
            }
            // The base paint runs last and draws the label text over the custom marks.
            base.OnPaint(e);
        }

        public override void Refresh()
        {
            // An empty cell shows three asterisks only in the dropCommon or dropTarget state; in
            // other states it is blank.
            if (_ViewActs == null || _ViewActs.Count == 0)
                this.Text =
                    (State == ScheduleEditCellState.dropCommon ||
                     State == ScheduleEditCellState.dropTarget) ?
                     "***" : "";
            else
                this.Text = ViewEntityBuilder.BuildText(_ViewActs, typeof(EnVCTeacher), StyleMng.UICfg, "\r\n");

            // In drop-target states the foreground is set by the switch below, always from the
            // rule, so the clash colour is not shown there.
            if (State != ScheduleEditCellState.dropTarget && State != ScheduleEditCellState.likeDropTarget)
            {
                // The clash colour wins over the rule colour.
                if (this.IsClash)
                    this.ForeColor = StyleMng.ColorCfg.ClashColor;
                else
                    this.ForeColor = StyleMng.ColorCfg.AdvantageToColor(this.Rule);
            }

            // The source states reuse the focused and like-focused back colours, and the target
            // states use the default back colour.
            switch (this.State)
            {
                case ScheduleEditCellState.common:
                    this.BackColor = ColorConfig.DefaultBackColor;
                    break;
                case ScheduleEditCellState.focused:
                    this.BackColor = StyleMng.ColorCfg.FocusedBackColor;
                    break;
                case ScheduleEditCellState.likeFocused:
                    this.BackColor = StyleMng.ColorCfg.LikeFocusedBackColor;
                    break;
                case ScheduleEditCellState.dropSource:
                    this.BackColor = StyleMng.ColorCfg.FocusedBackColor;
                    break;
                case ScheduleEditCellState.likeDropSource:
                    this.BackColor = StyleMng.ColorCfg.LikeFocusedBackColor;
                    break;
                case ScheduleEditCellState.dropCommon:
                    this.BackColor = ColorConfig.DefaultBackColor;
                    break;
                case ScheduleEditCellState.dropTarget:
                case ScheduleEditCellState.likeDropTarget:
                    this.BackColor = ColorConfig.DefaultBackColor;
                    this.ForeColor = StyleMng.ColorCfg.AdvantageToColor(this.Rule);
                    break;
            }

            // The base Refresh repaints the control, so OnPaint sees the updated state.
            base.Refresh();
        }

        /// <summary>
        /// Each resize sizes the font from the cell height and the configured number of text lines.
        /// The font is always bold; the one made for the size before is disposed.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The old font is held until the new one is assigned, so the label never points at a
            // disposed font.
            Font sized = SizedFont;
            this.Font = SizedFont = new Font(
                this.Font.FontFamily,
                DrawComm.SuitFontSize(((double)this.Height),
                    ViewEntityBuilder.GetTextLineNum(typeof(EnVCTeacher), StyleMng.UICfg)),
                System.Drawing.FontStyle.Bold);
            if (sized != null) sized.Dispose();
        }

        /// <summary>
        /// Starts null, so the inherited font is never disposed; only fonts made in OnSizeChanged
        /// are.
        /// </summary>
        private Font SizedFont;

        /// <summary>
        /// These explicit implementations forward directly to the Label's own Visible, Left, Top,
        /// Height and Width.
        /// </summary>
        bool IScheduleCell.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        int IScheduleCell.Left
        {
            get
            {
                return this.Left;
            }
            set
            {
                this.Left = value;
            }
        }

        int IScheduleCell.Top
        {
            get
            {
                return this.Top;
            }
            set
            {
                this.Top = value;
            }
        }

        int IScheduleCell.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        int IScheduleCell.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }
    }
}
