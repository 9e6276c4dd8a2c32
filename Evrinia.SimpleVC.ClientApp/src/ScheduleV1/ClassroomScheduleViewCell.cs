/*
 * A Label that shows the lessons booked in one classroom at one time slot of a schedule grid.
 * Setting ViewActs or IsFocuse runs Refresh, which sets the text and background colour and then
 * repaints. OnPaint then draws the border and, for professional classrooms, a fixed or locked
 * marker. Resizing picks a new bold font to fit the height, and the IScheduleCell members forward
 * to the control's own position, size and visibility.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 场地课表单元[排课视图]
    /// </summary>
    public class ClassroomScheduleViewCell : Label, IScheduleCell
    {
        /// <summary>
        /// Lessons in this cell, where null and empty both mean the cell is blank.
        /// </summary>
        private IList<ViewSquadLessonAct> _ViewActs;
	    private bool _IsFocuse;
	    /// <summary>
	    /// Chooses the display mode: full lesson text, clash colour and markers when true, and only
	    /// a lesson count when false.
	    /// </summary>
	    private bool _isProfessionalClassroom;
        private ViewStyleMng _styleMng;
        private VcTime _time;
        /// <summary>
        /// StyleMng is read by Refresh and OnSizeChanged, so a null styleMng fails there on the
        /// first non-empty list or resize.
        /// </summary>
        public ClassroomScheduleViewCell(ViewStyleMng styleMng,bool isProfessionalClassroom, VcTime time)
        {
            this.StyleMng = styleMng;
            this.Time = time;
            this.IsProfessionalClassroom = isProfessionalClassroom;
            // With AutoSize off, the grid controls the size and the text is centred inside a
            // single-line border.
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleCenter;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        
        }
        bool IsProfessionalClassroom
        {
            get
            { return this._isProfessionalClassroom; }
            set
            { this._isProfessionalClassroom = value; }
        }

        ViewStyleMng StyleMng
        {
            get
            { return this._styleMng; }
            set
            { this._styleMng = value; }
        }

        public VcTime Time
        {
            get
            {
                return this._time;
            }
            private set
            {
                this._time = value;
            }
        }

        public IList<ViewSquadLessonAct> ViewActs
        {
            get
            {
                return _ViewActs;
            }
            set
            {
                // The list is stored by reference, so changing it in place shows up only after the
                // next Refresh.
                _ViewActs = value;

                Refresh();
            }
        }
        public bool IsFocuse
        {
            get { return _IsFocuse; }
            set
            {
                // Refreshes only on a real change, and focus shows only when the cell has no
                // clash.
                if (_IsFocuse != value)
                {
                    _IsFocuse = value;
                    Refresh();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            RectBorder rectBorder = RectBorder.LEFT | RectBorder.TOP|RectBorder.RIGHT|RectBorder.BOTTOM;
            DrawComm.DrawBorder_3D(this, e.Graphics, rectBorder);
            if (IsProfessionalClassroom)
            {
                if(_ViewActs != null && _ViewActs.Count > 0)
                {
                    // Only the first lesson decides the marker, and fixed takes precedence over
                    // locked.
                    if (_ViewActs[0].Value.IsFixed)
                        DrawComm.DrawFixed(this, e.Graphics);
                    else if (_ViewActs[0].Value.IsLocked)
                        DrawComm.DrawLocked(this, e.Graphics);
                }
            }
            // The base paint runs last, so the text is drawn over the border and marker.
            base.OnPaint(e);
        }

        /// <summary>
        /// For example, a professional cell with two lessons shows both texts joined by "\r\n" and
        /// uses the clash colour even when focused. A non-professional cell with three lessons
        /// shows "3", and uses the focused colour only when IsFocuse is true.
        /// </summary>
        public override void Refresh()
        {
            if (_ViewActs == null || _ViewActs.Count == 0)
            {
                this.Text = "";
                this.BackColor = ColorConfig.DefaultBackColor;
            }
            else
            {
                if (IsProfessionalClassroom)
                    this.Text = ViewEntityBuilder.BuildText(_ViewActs, typeof(EnVCClassroom), StyleMng.UICfg, "\r\n");
                else
                    this.Text = _ViewActs == null ? "" : _ViewActs.Count.ToString();

                if (IsProfessionalClassroom && _ViewActs.Count > 1)
                    BackColor = StyleMng.ColorCfg.ClashColor;
                else
                    this.BackColor = _IsFocuse ? StyleMng.ColorCfg.FocusedBackColor : ColorConfig.DefaultBackColor;
            }

            // Repaints, so the fixed and locked markers follow the lessons.
            base.Refresh();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The bold font size comes from the cell height and the number of text lines in UICfg.
            // A new Font is created on every resize, and the one before it is disposed.
            Font sized = SizedFont;
            Font = SizedFont = new Font(this.Font.FontFamily,
                    DrawComm.SuitFontSize(Height, ViewEntityBuilder.GetTextLineNum(typeof(EnVCClassroom), StyleMng.UICfg)),
                    FontStyle.Bold);
            // The old font is disposed only after the new one is assigned, so the control never
            // holds a disposed font. On the first resize SizedFont is null, so the inherited font
            // is left alone.
            if (sized != null) sized.Dispose();
        }

        /// <summary>
        /// Holds only fonts created in OnSizeChanged, so only those are ever disposed.
        /// </summary>
        private Font SizedFont;

        /// <summary>
        /// These explicit members let a caller that sees only IScheduleCell lay out and show the
        /// cell. Each one forwards to the matching Control property.
        /// </summary>
        bool IScheduleCell.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        int IScheduleCell.Left
        {
            get
            {
                return Left;
            }
            set
            {
                Left = value;
            }

        }

        int IScheduleCell.Top
        {
            get
            {
                return Top;
            }
            set
            {
                Top = value;
            }
        }

        int IScheduleCell.Height
        {
            get
            {
                return Height;
            }
            set
            {
                Height = value;
            }
        }

        int IScheduleCell.Width
        {
            get
            {
                return Width;
            }
            set
            {
                Width = value;
            }
        }
    }
}
