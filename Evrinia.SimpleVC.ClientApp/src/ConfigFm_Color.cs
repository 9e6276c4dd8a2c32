/*
 * Lets the user edit the drawing colours held in DrawComm.ViewStyle.ColorCfg. The constructor adds
 * one label and one colour swatch per setting in a fixed order: five named colours, then one per
 * entry of RuleColors. Edits change only the swatches on screen. The closing handler copies them
 * back by position and writes the config only when the dialog ended with OK, so cancelling
 * discards every edit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 配色: the colours of the timetables and of the time rules; double-click a colour to change it.
    /// OK keeps them in the user's config.
    /// </summary>
    public class ConfigFm_Color : Form
    {
        /// <summary>
        /// With two columns, each label and its swatch fill one row.
        /// </summary>
        private readonly TableLayoutPanel ColorTlp = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly List<Panel> ColorPnls = new List<Panel>();

        public ConfigFm_Color()
        {
            ColorConfig cfg = DrawComm.ViewStyle.ColorCfg;
            AddColor("冲突", cfg.ClashColor);
            AddColor("当前课节", cfg.FocusedBackColor);
            AddColor("相关课节", cfg.LikeFocusedBackColor);
            AddColor("拖放目标", cfg.DropTargetActs);
            AddColor("拖放来源", cfg.DropSourceActs);
            // Rule colour i is labelled by the AbsRule whose value is i − 3, so index 0 shows the
            // description of value -3 and index 3 that of value 0.
            for (int i = 0; i < cfg.RuleColors.Length; i++) AddColor("规则：" + ((AbsRule)(i - 3)).GetDescription(), cfg.RuleColors[i]);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            Button cancelBtn = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button okBtn = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancelBtn);
            buttons.Controls.Add(okBtn);
            Controls.Add(ColorTlp);
            Controls.Add(buttons);
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            ClientSize = new Size(320, 420);
            Name = "ConfigFm_Color";
            StartPosition = FormStartPosition.CenterParent;
            Text = "配色";
            FormClosing += ConfigFm_Color_FormClosing;
            new FormMemoryImpl(this, EMClientApp.ClientConfig, "FormRem");
        }

        private void AddColor(string text, Color color)
        {
            Panel panel = new Panel { BackColor = color, BorderStyle = BorderStyle.FixedSingle, Size = new Size(80, 20) };
            panel.DoubleClick += ColorPnl_DoubleClick;
            ColorPnls.Add(panel);
            ColorTlp.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
            ColorTlp.Controls.Add(panel);
        }

        private Color ColorAt(int index)
        {
            return ColorPnls[index].BackColor;
        }

        private void ColorPnl_DoubleClick(object sender, EventArgs e)
        {
            Panel panel = sender as Panel;
            // The dialog opens on the swatch's present colour; cancelling it leaves the swatch as
            // it was.
            using (ColorDialog colordialog = new ColorDialog { Color = panel.BackColor })
                if (colordialog.ShowDialog() == DialogResult.OK) panel.BackColor = colordialog.Color;
        }

        private void ConfigFm_Color_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            ColorConfig cfg = DrawComm.ViewStyle.ColorCfg;
            // Indices follow the order of AddColor in the constructor: 0 to 4 for the named
            // colours and 5 + i for rule colour i. Reordering one side without the other puts
            // colours into the wrong setting.
            cfg.ClashColor = ColorAt(0);
            cfg.FocusedBackColor = ColorAt(1);
            cfg.LikeFocusedBackColor = ColorAt(2);
            cfg.DropTargetActs = ColorAt(3);
            cfg.DropSourceActs = ColorAt(4);
            for (int i = 0; i < cfg.RuleColors.Length; i++) cfg.RuleColors[i] = ColorAt(5 + i);
            cfg.Write(WinFmApp.UserConfig);
        }
    }
}
