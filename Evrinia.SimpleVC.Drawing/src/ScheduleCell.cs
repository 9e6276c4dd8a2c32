using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// A cell of one time that ScheduleGrid places.
    /// </summary>
    public interface IScheduleCell
    {
        bool Visible { get; set; }
        int Left { get; set; }
        int Top { get; set; }
        int Height { get; set; }
        int Width { get; set; }
    }

    /// <summary>
    /// A header of ScheduleGrid: the corner, a day, a period or the gap between parts of the day.
    /// </summary>
    public interface IScheduleBorderCell
    {
        string Text { get; set; }
        bool Visible { get; set; }
        int Left { get; set; }
        int Top { get; set; }
        int Width { get; set; }
        int Height { get; set; }
    }

    public delegate IScheduleBorderCell dlgNewBorderCell();

    public delegate IScheduleCell dlgNewScheduleCell(VcTime time);

    /// <summary>
    /// A header label of a timetable on screen.
    /// </summary>
    public class ScheduleBorderCell : Label, IScheduleBorderCell
    {
        public ScheduleBorderCell()
        {
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleCenter;
            BorderStyle = BorderStyle.Fixed3D;
        }
    }

    /// <summary>
    /// A time of a rule grid; its colour shows the rule set at that time.
    /// </summary>
    public class RuleValueEditCell : AbsTimeEditCell
    {
        private AbsRule value;

        public RuleValueEditCell(ColorConfig colorConfig, VcTime time)
            : base(colorConfig, time)
        {
        }

        public AbsRule Value
        {
            get { return value; }
            set
            {
                this.value = value;
                BackColor = ColorCfg.RuleToColor(value);
            }
        }
    }
}
