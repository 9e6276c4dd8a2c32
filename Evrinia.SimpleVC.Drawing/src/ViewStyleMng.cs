using System.Reflection;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// What the cells of one kind of timetable (on screen, printed, exported, published) show.
    /// </summary>
    public class ScheduleViewCfg
    {
        /// <summary>
        /// Periods run along the columns (days down the rows) instead of down the rows.
        /// </summary>
        public bool SectionsOrderIsColumn { get; set; }

        /// <summary>
        /// A tutoring lesson (LessonKind.SelfStudy) shows its course rather than its kind.
        /// </summary>
        public bool SelfStudyCourseIsShow { get; set; } = true;

        public bool Squad_CourseIsShortName { get; set; }

        public bool Squad_TeacherIsShow { get; set; } = true;

        public bool Teacher_SquadIsShortName { get; set; }

        public bool Teacher_CourseIsShortName { get; set; }

        public bool Classroom_SquadIsShortName { get; set; }

        public bool Classroom_CourseIsShow { get; set; } = true;

        public bool Classroom_CourseIsShortName { get; set; }

        internal void Read(IConfig config, string section)
        {
            foreach (PropertyInfo p in GetType().GetProperties())
                p.SetValue(this, config.ReadBoolean(section, p.Name, (bool)p.GetValue(this, null)), null);
        }

        internal void Write(IConfig config, string section)
        {
            foreach (PropertyInfo p in GetType().GetProperties())
                config.WriteBoolean(section, p.Name, (bool)p.GetValue(this, null));
        }
    }

    /// <summary>
    /// The user's view style and operating habits, read from and saved to the user's config.
    /// </summary>
    public class ViewStyleMng
    {
        private const string Section = "ViewStyle";

        internal const int DefaultFontSizeCfg = 15;

        private readonly IConfig config;

        public ViewStyleMng(IConfig config)
        {
            this.config = config;
            UICfg.Read(config, "ViewStyle_UI");
            PrintCfg.Read(config, "ViewStyle_Print");
            ExportCfg.Read(config, "ViewStyle_Export");
            PublishCfg.Read(config, "ViewStyle_Publish");
            ColorCfg = ColorConfig.Read(config);
            AutoSave = config.ReadBoolean(Section, "AutoSave", false);
            AllLikeUICfg = config.ReadBoolean(Section, "AllLikeUICfg", true);
            FontSizeCfg = (int)config.ReadInt64(Section, "FontSizeCfg", DefaultFontSizeCfg);
            ApplyAllLikeUICfg();
        }

        public ScheduleViewCfg UICfg { get; } = new ScheduleViewCfg();

        public ScheduleViewCfg PrintCfg { get; } = new ScheduleViewCfg();

        public ScheduleViewCfg ExportCfg { get; } = new ScheduleViewCfg();

        public ScheduleViewCfg PublishCfg { get; } = new ScheduleViewCfg();

        public ColorConfig ColorCfg { get; private set; }

        /// <summary>
        /// The open timetable is saved now and then without asking.
        /// </summary>
        public bool AutoSave { get; set; }

        /// <summary>
        /// Printing, export and publishing use the on-screen style.
        /// </summary>
        public bool AllLikeUICfg { get; set; }

        /// <summary>
        /// How much of a cell the text fills, 0–20.
        /// </summary>
        public int FontSizeCfg { get; set; }

        /// <summary>
        /// Writes the style to the user's config.
        /// </summary>
        public void SaveScheduleViewCfg()
        {
            ApplyAllLikeUICfg();
            UICfg.Write(config, "ViewStyle_UI");
            PrintCfg.Write(config, "ViewStyle_Print");
            ExportCfg.Write(config, "ViewStyle_Export");
            PublishCfg.Write(config, "ViewStyle_Publish");
            config.WriteBoolean(Section, "AutoSave", AutoSave);
            config.WriteBoolean(Section, "AllLikeUICfg", AllLikeUICfg);
            config.WriteInt64(Section, "FontSizeCfg", FontSizeCfg);
        }

        private void ApplyAllLikeUICfg()
        {
            if (!AllLikeUICfg) return;
            ExClone.CopyProperty(UICfg, PrintCfg);
            ExClone.CopyProperty(UICfg, ExportCfg);
            ExClone.CopyProperty(UICfg, PublishCfg);
        }
    }
}
