/*
 * Builds a row of seven toggle buttons, one per rule value from Forbid to Best, above a
 * RuleValueEditGrid and passes the setup through to the grid. Checking a button sets the grid's
 * NowRule, which the grid then paints. The colour config sets each button's colours to match its
 * rule. Every other property only reads or writes the grid's.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// A rule grid under a row of rule buttons: a left click on a time paints the checked rule, a
    /// right click erases it.
    /// </summary>
    public class RuleValueEditPanel : UserControl
    {
        private readonly RuleValueEditGrid grid = new RuleValueEditGrid { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel picker = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };

        public RuleValueEditPanel()
        {
            // AbsRule has two names for 0, but this loop counts integers, so 0 yields one button.
            // Seven buttons in all.
            for (int i = (int)AbsRule.Forbid; i <= (int)AbsRule.Best; i++)
            {
                // Declared inside the loop, so each handler keeps its own rule and button.
                AbsRule rule = (AbsRule)i;
                RadioButton btn = new RadioButton
                {
                    Appearance = Appearance.Button,
                    FlatStyle = FlatStyle.Flat,
                    AutoSize = true,
                    Margin = new Padding(2),
                    Text = rule.GetDescription(),
                    Tag = rule
                };
                // The buttons share one container, so checking one unchecks the rest. Only the
                // newly checked button passes its rule to the grid.
                btn.CheckedChanged += (s, e) =>
                {
                    btn.FlatAppearance.BorderSize = btn.Checked ? 3 : 1;
                    if (btn.Checked) grid.NowRule = rule;
                };
                picker.Controls.Add(btn);
            }
            // Clicking a time moves the focus into the panel, so that Leave follows the editing.
            grid.ControlAdded += (s, e) => e.Control.MouseDown += (s2, e2) =>
            {
                foreach (RadioButton btn in picker.Controls) if (btn.Checked) btn.Focus();
            };
            // The grid is added before the picker so that the top row docks first and the filled
            // grid takes only the space left below it.
            Controls.Add(grid);
            Controls.Add(picker);
            ((RadioButton)picker.Controls[0]).Checked = true;
        }

        public bool ReadOnly
        {
            get { return grid.ReadOnly; }
            set
            {
                grid.ReadOnly = value;
                picker.Enabled = !value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColorConfig ColorCfg
        {
            get { return grid.ColorCfg; }
            set
            {
                grid.ColorCfg = value;
                foreach (RadioButton btn in picker.Controls)
                {
                    Color back = value.RuleToColor((AbsRule)btn.Tag);
                    btn.BackColor = back;
                    // Weighted brightness picks a readable text colour. Blue (0,0,255) gives 28,
                    // so its text is white. LimeGreen (50,205,50) gives about 141, so its text is
                    // black.
                    btn.ForeColor = 0.3 * back.R + 0.59 * back.G + 0.11 * back.B < 128 ? Color.White : Color.Black;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleViewCfg ScheduleCfg
        {
            get { return grid.ScheduleCfg; }
            set { grid.ScheduleCfg = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VcSolution Solution
        {
            get { return grid.Solution; }
            set { grid.Solution = value; }
        }

        /// <summary>
        /// The rules set at the times; null clears them all.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<VcTimeValue<AbsRule>> Values
        {
            get { return grid.Values; }
            set { grid.Values = value; }
        }
    }
}
