using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// A time of the grade's week grid: shows the fixed act placed there (a double act in both of its
    /// cells) and is highlighted while the act is dragged.
    /// </summary>
    public class GradeFixedLsnEditCell : AbsTimeEditCell
    {
        private ViewEntityCommon act;
        private bool isFocused;

        public GradeFixedLsnEditCell(ColorConfig colorConfig, VcTime time)
            : base(colorConfig, time)
        {
        }

        /// <summary>
        /// The act placed here, or null.
        /// </summary>
        public ViewEntityCommon Act
        {
            get { return act; }
            set
            {
                act = value;
                Text = value == null ? null : value.Name + (value.TheTypeText == null ? null : "\r\n" + value.TheTypeText);
                Invalidate();
            }
        }

        public bool IsFocused
        {
            get { return isFocused; }
            set
            {
                isFocused = value;
                BackColor = value ? ColorCfg.FocusedBackColor : ColorCfg.RuleToColor(AbsRule.NotAbs);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (act != null) DrawComm.DrawFixed(this, e.Graphics);
        }
    }
}
