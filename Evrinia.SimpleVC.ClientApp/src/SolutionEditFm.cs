/*
 * Dialog that edits one timetable solution. Load fills the controls from Value, or from a blank
 * solution when Value is null. While the dialog is open, OK is enabled only when the name is not
 * blank. On closing with OK, a new solution is built from the controls and put back into Value, so
 * the object passed in is not changed here. Cancel leaves Value as it was.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// A solution's name, week and remark. Value is null for a new solution, else the solution to
    /// edit; after OK it is an edited copy, which the caller saves.
    /// </summary>
    public partial class SolutionEditFm : Form
    {
        /// <summary>
        /// Weekday captions, one per checkbox; index i is also bit i of ActiveDays.
        /// </summary>
        private static readonly string[] DayNames = { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
        private readonly CheckBox[] DayCbs = new CheckBox[7];

        public SolutionEditFm()
        {
            InitializeComponent();
            for (int i = 0; i < DayCbs.Length; i++)
            {
                // Built in code rather than the designer, so that the index of a checkbox is its
                // bit number.
                DayCbs[i] = new CheckBox { Name = "Day" + i + "Cb", Text = DayNames[i], AutoSize = true };
                this.DaysPanel.Controls.Add(DayCbs[i]);
            }
        }

        public EnVCSolution Value { get; set; }

        private void SolutionEditFm_Load(object sender, EventArgs e)
        {
            this.Text = this.Value == null ? "新建排课方案" : "排课方案属性";
            EnVCSolution value = this.Value ?? new EnVCSolution();
            this.RecycleCb.Items.AddRange(ExEnum.ListDescription(new VcTimeRecycleMode[1]).ToArray());
            // The combo's items are KeyText pairs; FormClosing reads the chosen mode back from
            // their Key.
            this.RecycleCb.SelectedIndex = ExComboBox.FindKeyTextItem(this.RecycleCb.Items, value.RecycleMode);
            this.NameTb.Text = value.Name;
            for (int i = 0; i < DayCbs.Length; i++)
                DayCbs[i].Checked = (value.ActiveDays & (1 << i)) != 0;
            // NumericUpDown throws if a stored count falls outside the control's Minimum..Maximum.
            this.MornNud.Value = value.MornSectionCount;
            this.ForenoonNud.Value = value.ForenoonSectionCount;
            this.AfternoonNud.Value = value.AfternoonSectionCount;
            this.EveningNud.Value = value.EveningSectionCount;
            this.RemarkTb.Text = value.Remark;
            // Called directly because setting Text raises no change event when it is already
            // equal, as with an empty name on a new solution; without this call OK would keep its
            // designer state.
            this.NameTb_TextChanged(null, null);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            // A blank name is refused: OK stays disabled.
            this.OkBtn.Enabled = !string.IsNullOrEmpty(this.NameTb.Text.Trim());
        }

        private void SolutionEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
                return;
            // Built as a new object so that the caller's solution stays untouched until it saves;
            // properties the form does not show come from CopyProperty.
            EnVCSolution value = new EnVCSolution();
            ExClone.CopyProperty(this.Value, value);
            value.Name = this.NameTb.Text.Trim();
            value.RecycleMode = ((KeyText<VcTimeRecycleMode>)this.RecycleCb.SelectedItem).Key;
            // Cleared first because the copy may carry the old days; the loop below then only sets
            // bits, for example checking boxes 0 and 6 gives 1 | 64 = 65.
            value.ActiveDays = 0;
            for (int i = 0; i < DayCbs.Length; i++)
                if (DayCbs[i].Checked) value.ActiveDays |= 1 << i;
            // NumericUpDown values are decimals; the cast keeps the whole part.
            value.MornSectionCount = (int)this.MornNud.Value;
            value.ForenoonSectionCount = (int)this.ForenoonNud.Value;
            value.AfternoonSectionCount = (int)this.AfternoonNud.Value;
            value.EveningSectionCount = (int)this.EveningNud.Value;
            value.Remark = this.RemarkTb.Text;
            this.Value = value;
        }
    }
}
