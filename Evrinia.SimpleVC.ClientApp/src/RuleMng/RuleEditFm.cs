using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// The frame of the rule forms of one kind of owner, as BaseDataRuleFm: the owners on the left,
    /// the rules of the current one on the right; edits are kept per owner until 保存 or 确定.
    /// </summary>
    public abstract class RuleEditFm : Form
    {
        private readonly DataGridView RuleGrid = new DataGridView();
        private readonly RuleValueEditPanel ruleEdit1 = new RuleValueEditPanel();
        /// <summary>
        /// Holds unsaved edits per owner instance; an entry goes once its owner is saved.
        /// </summary>
        private readonly Dictionary<ViewEntityCommon, IList<VcTimeValue<AbsRule>>> Edited = new Dictionary<ViewEntityCommon, IList<VcTimeValue<AbsRule>>>();
        private IGridViewBind<ViewEntityCommon> Bind;

        protected RuleEditFm(string title)
        {
            Button saveBtn = new Button { Name = "SaveBtn", Location = new Point(12, 18), Size = new Size(75, 23), Text = "保存" };
            Button okBtn = new Button { Name = "OkBtn", Location = new Point(482, 18), Size = new Size(66, 23), Text = "确定", DialogResult = DialogResult.OK };
            Button cancelBtn = new Button { Name = "CancelBtn", Location = new Point(554, 18), Size = new Size(66, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            okBtn.Anchor = cancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Saves all kept edits but leaves the form open.
            saveBtn.Click += (s, e) => { if (Save()) ExUI.ShowInfo("规则保存成功"); };
            Panel panel1 = new Panel { Dock = DockStyle.Bottom, Size = new Size(632, 53) };
            panel1.Controls.AddRange(new Control[] { saveBtn, okBtn, cancelBtn });
            RuleGrid.AllowUserToAddRows = false;
            RuleGrid.AllowUserToDeleteRows = false;
            RuleGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            RuleGrid.Dock = DockStyle.Fill;
            RuleGrid.MultiSelect = false;
            RuleGrid.Name = "RuleGrid";
            RuleGrid.ReadOnly = true;
            RuleGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Edits are kept only when focus leaves the editor (Keep on Leave); a new selection
            // then shows kept edits before stored rules.
            RuleGrid.SelectionChanged += (s, e) => ShowCurrent();
            ruleEdit1.BorderStyle = BorderStyle.Fixed3D;
            ruleEdit1.Dock = DockStyle.Fill;
            ruleEdit1.Name = "ruleEdit1";
            // Keep stores the editor's values under the owner still current.
            ruleEdit1.Leave += (s, e) => Keep();
            ruleEdit1.ColorCfg = DrawComm.ViewStyle.ColorCfg;
            ruleEdit1.ScheduleCfg = DrawComm.ViewStyle.UICfg;
            ruleEdit1.Solution = new VcSolution(WinFmApp.BizLogic.ScheduleDesign.NowSolution);
            SplitContainer splitContainer2 = new SplitContainer { Dock = DockStyle.Fill, Size = new Size(632, 365), SplitterDistance = 273 };
            splitContainer2.Panel1.Controls.Add(RuleGrid);
            splitContainer2.Panel2.Controls.Add(ruleEdit1);
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(632, 418);
            Controls.Add(splitContainer2);
            Controls.Add(panel1);
            MinimizeBox = false;
            MinimumSize = new Size(640, 445);
            Name = GetType().Name;
            Text = title;
        }

        /// <summary>
        /// The owners of the rules, as grid rows.
        /// </summary>
        protected abstract IList<ViewEntityCommon> ListOwners();

        /// <summary>
        /// The stored rules of the owner; by default those of its entity.
        /// </summary>
        protected virtual IList<VcTimeValue<AbsRule>> GetRule(ViewEntityCommon owner)
        {
            return WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.GetEntityRule(owner.SourceEntity);
        }

        protected virtual KeyText<bool> SetRule(ViewEntityCommon owner, IList<VcTimeValue<AbsRule>> values)
        {
            return WinFmApp.BizLogic.ScheduleDesign.RuleValueMng.SetEntityRule(owner.SourceEntity, values);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Bind is set before Binding, so the selection events that Binding raises find it.
            // Before this line, ShowCurrent and Keep skip a null Bind.
            Bind = new GridViewBind<ViewEntityCommon>(RuleGrid, WinFmApp.UserConfig, WinFmApp.BindToExcel);
            Bind.Binding(ListOwners());
            // Shows the first owner even when no selection event fired.
            ShowCurrent();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only OK saves; a failed save keeps the form open with the edits.
            if (DialogResult == DialogResult.OK && !Save()) e.Cancel = true;
            base.OnFormClosing(e);
        }

        private void ShowCurrent()
        {
            ViewEntityCommon current = Bind == null ? null : Bind.Current;
            if (current == null) return;
            IList<VcTimeValue<AbsRule>> values;
            // Kept edits take precedence over the stored rules.
            ruleEdit1.Values = Edited.TryGetValue(current, out values) ? values : GetRule(current);
        }

        private void Keep()
        {
            ViewEntityCommon current = Bind == null ? null : Bind.Current;
            if (current != null) Edited[current] = ruleEdit1.Values;
        }

        /// <summary>
        /// Saves the edited owners' rules; false, and a message, when the server refuses one.
        /// </summary>
        private bool Save()
        {
            // Takes in edits still in the editor, which has not lost focus when 确定 or a key press
            // saves.
            Keep();
            // Loops over a copy, because a Dictionary cannot be changed while it is enumerated.
            foreach (KeyValuePair<ViewEntityCommon, IList<VcTimeValue<AbsRule>>> item in new List<KeyValuePair<ViewEntityCommon, IList<VcTimeValue<AbsRule>>>>(Edited))
            {
                KeyText<bool> result = SetRule(item.Key, item.Value);
                if (!result.Key)
                {
                    ExUI.ShowErrInfo("规则保存失败，信息：" + result.Text);
                    // Stops at the first refusal: owners saved before it are dropped from Edited,
                    // and it and the rest stay kept for another try.
                    return false;
                }
                Edited.Remove(item.Key);
            }
            return true;
        }
    }
}
