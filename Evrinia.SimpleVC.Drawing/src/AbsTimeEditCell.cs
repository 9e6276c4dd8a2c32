/*
 * A Label-based schedule cell bound to one VcTime, drawn centred with a 3D border. Its background
 * switches between the color config's focused color when Checked and its NotAbs rule color
 * otherwise. It implements IScheduleCell explicitly, forwarding visibility and geometry to the
 * control's own properties so layout code can place it through the interface.
 */
using System.Windows.Forms;
using System.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    public class AbsTimeEditCell : Label, IScheduleCell
    {
        public AbsTimeEditCell(Model.ColorConfig colorConfig, VcTime time)
            : base()
        {
            // ColorCfg must be assigned before the BackColor line below, which calls RuleToColor
            // on it.
            ColorCfg = colorConfig;

            Time = time;

            // AutoSize is off so the cell keeps the size set through IScheduleCell.Width and
            // Height instead of sizing to its text.
            this.AutoSize = false;
            this.TextAlign = ContentAlignment.MiddleCenter;
            // Starts in the unchecked color, matching Checked's default of false.
            this.BackColor = ColorCfg.RuleToColor(AbsRule.NotAbs);
            this.BorderStyle = BorderStyle.Fixed3D;
        }

        private Model.ColorConfig _ColorCfg;
        public Model.ColorConfig ColorCfg
        {
            get { return _ColorCfg; }
            private set { _ColorCfg = value; }
        }
        private VcTime _Time;
        public VcTime Time
        {
            get { return _Time; }
            private set { _Time = value; }
        }

        private bool _Checked;
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                // Every assignment recolors the cell, even when the value is unchanged.
                _Checked = value;
                BackColor = _Checked ?
                    ColorCfg.LikeFocusedBackColor : ColorCfg.RuleToColor(AbsRule.NotAbs);
            }
        }


        #region IScheduleCell 成员

        bool IScheduleCell.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        int IScheduleCell.Left
        {
            get { return this.Left; }
            set { this.Left = value; }
        }

        int IScheduleCell.Top
        {
            get { return this.Top; }
            set { this.Top = value; }
        }

        int IScheduleCell.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        int IScheduleCell.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        #endregion
    }
}
