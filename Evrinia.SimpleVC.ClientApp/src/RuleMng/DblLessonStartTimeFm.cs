using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// The times at which double lessons may start: a click checks or clears a time; none checked
    /// leaves them free. OK saves.
    /// </summary>
    public class DblLessonStartTimeFm : Form
    {
        private readonly Panel TimePanel = new Panel { Name = "TimePanel", Dock = DockStyle.Fill, Padding = new Padding(3) };
        private ScheduleGrid<AbsTimeEditCell> Grid;

        public DblLessonStartTimeFm()
        {
            Button okBtn = new Button { Name = "OkBtn", Location = new Point(482, 18), Size = new Size(66, 23), Text = "确定", DialogResult = DialogResult.OK };
            Button cancelBtn = new Button { Name = "CancelBtn", Location = new Point(554, 18), Size = new Size(66, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            okBtn.Anchor = cancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Label tipLab = new Label { AutoSize = true, Location = new Point(12, 23), Text = "选中的时段为连堂课可以开始的时段，都不选则不限定" };
            Panel panel1 = new Panel { Dock = DockStyle.Bottom, Size = new Size(632, 53) };
            panel1.Controls.AddRange(new Control[] { tipLab, okBtn, cancelBtn });
            // Resize can fire before OnLoad builds the grid, which is why LayoutGrid skips a null
            // Grid.
            TimePanel.Resize += (s, e) => LayoutGrid();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(632, 418);
            Controls.Add(TimePanel);
            Controls.Add(panel1);
            MinimizeBox = false;
            MinimumSize = new Size(640, 445);
            Name = "DblLessonStartTimeFm";
            Text = "连堂课开始时段";
        }

        protected override void OnLoad(EventArgs e)
        {
            VcSolution solution = new VcSolution(WinFmApp.BizLogic.ScheduleDesign.NowSolution);
            ColorConfig colorCfg = DrawComm.ViewStyle.ColorCfg;
            // The grid is built in OnLoad, so it uses the solution open when the form is shown.
            Grid = new ScheduleGrid<AbsTimeEditCell>(solution.Value, DrawComm.ViewStyle.UICfg.SectionsOrderIsColumn,
                () => new ScheduleBorderCell { Parent = TimePanel },
                time =>
                {
                    AbsTimeEditCell cell = new AbsTimeEditCell(colorCfg, time) { Parent = TimePanel };
                    // A double lesson cannot start at the last period of a part of the day.
                    cell.Enabled = solution.TimeIsEnabled(time, true);
                    // Disabled cells are greyed and get no clicks, so they can never be checked or
                    // saved.
                    if (!cell.Enabled) cell.BackColor = SystemColors.Control;
                    cell.Click += (s, e2) => cell.Checked = !cell.Checked;
                    return cell;
                });
            // A stored time whose cell is not enabled is left unchecked, so OK saves the times
            // without it.
            foreach (VcTime time in WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.ListDoubleLessonStartTime())
                if (Grid.TimeIsEnabled(time)) Grid[time].Checked = true;
            LayoutGrid();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            base.OnLoad(e);
        }

        private void LayoutGrid()
        {
            if (Grid == null) return;
            // DisplayRectangle leaves out TimePanel's padding of 3.
            Grid.Rect = TimePanel.DisplayRectangle;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only OK saves. An empty list is saved too and means double lessons may start at any
            // time. A failed save keeps the form open with the checks.
            if (DialogResult == DialogResult.OK)
            {
                List<VcTime> times = new List<VcTime>();
                foreach (AbsTimeEditCell cell in Grid.EachCell())
                    if (cell.Checked) times.Add(cell.Time);
                KeyText<bool> result = WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.SetDoubleLessonStartTime(times);
                if (!result.Key)
                {
                    ExUI.ShowErrInfo("保存失败，信息：" + result.Text);
                    e.Cancel = true;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
