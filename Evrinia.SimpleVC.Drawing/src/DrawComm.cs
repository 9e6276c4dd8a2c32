using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// The sides of a cell's border. A cell of a double lesson names the side where the lesson
    /// starts or ends; it stays open on the opposite side, where it joins the lesson's other cell.
    /// </summary>
    [Flags]
    public enum RectBorder
    {
        Common = 0,
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        LEFT = Left,
        TOP = Top,
        RIGHT = Right,
        BOTTOM = Bottom
    }

    /// <summary>
    /// Drawing helpers and the view style that the timetable cells share.
    /// </summary>
    public static class DrawComm
    {
        /// <summary>
        /// The user's view style; the main form sets it after login.
        /// </summary>
        public static ViewStyleMng ViewStyle { get; set; }

        /// <summary>
        /// The back colour of every other grid row.
        /// </summary>
        public static Color GridStripeColor
        {
            get { return Color.FromArgb(235, 242, 252); }
        }

        /// <summary>
        /// Text centred in its rectangle both ways.
        /// </summary>
        public static StringFormat PrintTextFormat { get; } = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };

        /// <summary>
        /// The font size (in points) for lineCount lines of text in the height, scaled by the user's
        /// font factor (FontSizeCfg, 0–20).
        /// </summary>
        public static float SuitFontSize(double height, int lineCount)
        {
            int factor = ViewStyle == null ? ViewStyleMng.DefaultFontSizeCfg : ViewStyle.FontSizeCfg;
            return (float)Math.Max(1, height / Math.Max(1, lineCount) * (10 + factor) / 50);
        }

        /// <summary>
        /// A raised border on the control: light on the left and top, dark on the right and bottom.
        /// A side is drawn if it is named, or if neither it nor its opposite side is named.
        /// </summary>
        public static void DrawBorder_3D(Control ctrl, Graphics g, RectBorder border)
        {
            int r = ctrl.Width - 1, b = ctrl.Height - 1;
            bool leftRight = (border & (RectBorder.Left | RectBorder.Right)) == 0;
            bool topBottom = (border & (RectBorder.Top | RectBorder.Bottom)) == 0;
            if (leftRight || (border & RectBorder.Left) != 0) g.DrawLine(SystemPens.ControlLight, 0, 0, 0, b);
            if (topBottom || (border & RectBorder.Top) != 0) g.DrawLine(SystemPens.ControlLight, 0, 0, r, 0);
            if (leftRight || (border & RectBorder.Right) != 0) g.DrawLine(SystemPens.ControlDark, r, 0, r, b);
            if (topBottom || (border & RectBorder.Bottom) != 0) g.DrawLine(SystemPens.ControlDark, 0, b, r, b);
        }

        /// <summary>
        /// Marks a fixed lesson: a red corner at the top right.
        /// </summary>
        public static void DrawFixed(Control ctrl, Graphics g)
        {
            int r = ctrl.Width - 2;
            g.FillPolygon(Brushes.Red, new[] { new Point(r - 10, 2), new Point(r, 2), new Point(r, 12) });
        }

        /// <summary>
        /// Marks a locked lesson: a small blue padlock at the top right.
        /// </summary>
        public static void DrawLocked(Control ctrl, Graphics g)
        {
            int x = ctrl.Width - 11;
            using (Pen pen = new Pen(Color.Blue, 2))
                g.DrawArc(pen, x + 1, 3, 6, 7, 180, 180);
            g.FillRectangle(Brushes.Blue, x, 7, 9, 7);
        }
    }
}
