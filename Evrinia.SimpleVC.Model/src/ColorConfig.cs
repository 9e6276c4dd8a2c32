using System.Drawing;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// The colours of the timetable cells and of the time rules, kept in the user's config.
    /// </summary>
    public class ColorConfig
    {
        private const string Section = "ColorCfg";

        /// <summary>
        /// The back colour of a cell with nothing special to show.
        /// </summary>
        public static Color DefaultBackColor
        {
            get { return Color.White; }
        }

        public Color ClashColor { get; set; } = Color.Red;

        public Color FocusedBackColor { get; set; } = Color.FromArgb(255, 220, 120);

        public Color LikeFocusedBackColor { get; set; } = Color.FromArgb(255, 245, 200);

        public Color DropTargetActs { get; set; } = Color.Green;

        public Color DropSourceActs { get; set; } = Color.Blue;

        /// <summary>
        /// The colours of the rules Forbid (index 0) to Best (index 6); index 3 is "no rule".
        /// </summary>
        public Color[] RuleColors { get; private set; } = new Color[]
        {
            Color.Red, Color.DarkOrange, Color.Goldenrod, DefaultBackColor, Color.LimeGreen, Color.Teal, Color.Blue
        };

        /// <summary>
        /// The back colour of a time painted with the rule.
        /// </summary>
        public Color RuleToColor(AbsRule rule)
        {
            return RuleColors[(int)rule + 3];
        }

        /// <summary>
        /// The text colour of a lesson at a time with the rule; plain black where no rule applies.
        /// </summary>
        public Color AdvantageToColor(AbsRule rule)
        {
            return rule == AbsRule.Common ? Color.Black : RuleToColor(rule);
        }

        /// <summary>
        /// The colours stored in the config, the defaults where none is stored.
        /// </summary>
        public static ColorConfig Read(IConfig config)
        {
            ColorConfig cfg = new ColorConfig();
            cfg.ClashColor = ReadColor(config, "ClashColor", cfg.ClashColor);
            cfg.FocusedBackColor = ReadColor(config, "FocusedBackColor", cfg.FocusedBackColor);
            cfg.LikeFocusedBackColor = ReadColor(config, "LikeFocusedBackColor", cfg.LikeFocusedBackColor);
            cfg.DropTargetActs = ReadColor(config, "DropTargetActs", cfg.DropTargetActs);
            cfg.DropSourceActs = ReadColor(config, "DropSourceActs", cfg.DropSourceActs);
            for (int i = 0; i < cfg.RuleColors.Length; i++)
                cfg.RuleColors[i] = ReadColor(config, "Rule" + (i - 3), cfg.RuleColors[i]);
            return cfg;
        }

        public void Write(IConfig config)
        {
            config.WriteInt64(Section, "ClashColor", ClashColor.ToArgb());
            config.WriteInt64(Section, "FocusedBackColor", FocusedBackColor.ToArgb());
            config.WriteInt64(Section, "LikeFocusedBackColor", LikeFocusedBackColor.ToArgb());
            config.WriteInt64(Section, "DropTargetActs", DropTargetActs.ToArgb());
            config.WriteInt64(Section, "DropSourceActs", DropSourceActs.ToArgb());
            for (int i = 0; i < RuleColors.Length; i++)
                config.WriteInt64(Section, "Rule" + (i - 3), RuleColors[i].ToArgb());
        }

        private static Color ReadColor(IConfig config, string key, Color defaultValue)
        {
            return Color.FromArgb((int)config.ReadInt64(Section, key, defaultValue.ToArgb()));
        }
    }
}
