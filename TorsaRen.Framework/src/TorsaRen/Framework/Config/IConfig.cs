/*
 * Keeps settings for each user as text under a section and a key. ConfigImpl passes reads and
 * writes for one fixed user id to an IConfigProvider. ConfigBuf sits in front of another IConfig:
 * it answers reads only from the items given to LoadItems or written through it, and it passes
 * each write on to the inner config. ExConfig turns that text into longs and booleans, and back,
 * for any IConfig.
 */
using System;
using System.Collections.Generic;

namespace TorsaRen.Framework.Config
{
    /// <summary>
    /// Settings read and written by section and key.
    /// </summary>
    public interface IConfig
    {
        string ReadString(string section, string key, string defaultValue);

        void WriteString(string section, string key, string value);
    }

    /// <summary>
    /// The server side of the users' settings.
    /// </summary>
    public interface IConfigProvider
    {
        string ReadString(string userId, string section, string key, string defValue);

        bool WriteString(string userId, string section, string key, string value, string remark);

        IConfig GetConfig(string userId);
    }

    /// <summary>
    /// One stored setting of a user.
    /// </summary>
    [Serializable]
    public class ConfigItem
    {
        public string UserId { get; set; }

        public string Section { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// The settings of one user, read and written through the provider.
    /// </summary>
    public class ConfigImpl : IConfig
    {
        private readonly IConfigProvider provider;
        private readonly string userId;

        public ConfigImpl(IConfigProvider provider, string userId)
        {
            this.provider = provider;
            this.userId = userId;
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            // A null from the provider becomes defaultValue, so a missing setting reads the same
            // as an unset one.
            return provider.ReadString(userId, section, key, defaultValue) ?? defaultValue;
        }

        public void WriteString(string section, string key, string value)
        {
            // The remark is always null, and the provider's bool result is not passed on, because
            // IConfig.WriteString returns nothing.
            provider.WriteString(userId, section, key, value, null);
        }
    }

    /// <summary>
    /// Serves reads from the loaded items and writes through to the inner config, keeping its copy.
    /// </summary>
    public class ConfigBuf : IConfig
    {
        private readonly IConfig inner;
        /// <summary>
        /// Keyed by ItemKey(section, key); a value may be null.
        /// </summary>
        private readonly Dictionary<string, string> items = new Dictionary<string, string>();

        public ConfigBuf(IConfig inner)
        {
            this.inner = inner;
        }

        private static string ItemKey(string section, string key)
        {
            // The newline keeps pairs apart that plain joining would merge: ("a","bc") gives
            // "a\nbc", while ("ab","c") gives "ab\nc".
            return section + "\n" + key;
        }

        public void LoadItems(IList<ConfigItem> values)
        {
            // Each call replaces the whole buffer, including values written since the last load; a
            // null list leaves it empty. When items repeat a section and key, the last one wins.
            items.Clear();
            if (values == null) return;
            foreach (ConfigItem item in values) items[ItemKey(item.Section, item.Key)] = item.Value;
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            string value;
            // A missing key and a stored null both give defaultValue; the inner config is never
            // asked.
            return items.TryGetValue(ItemKey(section, key), out value) && value != null ? value : defaultValue;
        }

        public void WriteString(string section, string key, string value)
        {
            // Later reads get this value from the copy, without going to the inner config.
            items[ItemKey(section, key)] = value;
            inner.WriteString(section, key, value);
        }
    }
}

namespace TorsaRen.Extend
{
    using TorsaRen.Framework.Config;

    /// <summary>
    /// Typed reads and writes over the text of an IConfig.
    /// </summary>
    public static class ExConfig
    {
        public static long ReadInt64(this IConfig config, string section, string key, long defaultValue)
        {
            long value;
            // The read uses a null default, so a missing, non-numeric or overflowing value (e.g.
            // "9223372036854775808") gives defaultValue.
            return long.TryParse(config.ReadString(section, key, null), out value) ? value : defaultValue;
        }

        public static void WriteInt64(this IConfig config, string section, string key, long value)
        {
            config.WriteString(section, key, value.ToString());
        }

        public static bool ReadBoolean(this IConfig config, string section, string key, bool defaultValue)
        {
            bool value;
            // Only "true" or "false", in any case, parse; WriteBoolean writes "True" or "False",
            // which read back.
            return bool.TryParse(config.ReadString(section, key, null), out value) ? value : defaultValue;
        }

        public static void WriteBoolean(this IConfig config, string section, string key, bool value)
        {
            config.WriteString(section, key, value.ToString());
        }
    }
}
