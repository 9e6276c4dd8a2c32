// Stand-in for the product's server (SimpleVC4WS2): ConfigAndWhereRemSvc.asmx, a user's settings and
// saved query conditions.
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;

namespace SimpleVC4WS2
{
    /// <summary>
    /// The user ids are EnEMUser.AutoId as text, and only the session user's own are served.
    /// </summary>
    public class ConfigAndWhereRemSvc : SvcBase
    {
        private string Own(string userId)
        {
            if (userId != UserId.ToString()) throw new Exception("只能读写当前用户的配置");
            return userId;
        }

        private ConfigItem FindConfig(string userId, string section, string key)
        {
            Own(userId);
            return Data.ConfigItems.Find(x => x.UserId == userId && x.Section == section && x.Key == key);
        }

        public string ConfigReadString(string userId, string section, string key)
        {
            ConfigItem item = FindConfig(userId, section, key);
            return item == null ? null : item.Value;
        }

        public bool ConfigWriteString(string userId, string section, string key, string value)
        {
            ConfigItem item = FindConfig(userId, section, key);
            if (item == null) Data.ConfigItems.Add(item = new ConfigItem { UserId = userId, Section = section, Key = key });
            item.Value = value;
            return true;
        }

        public List<ConfigItem> ListConfigItems(string userId)
        {
            Own(userId);
            return Data.ConfigItems.FindAll(x => x.UserId == userId);
        }

        public void SaveWhereRem(EnWhereRemItem value)
        {
            DeleteWhereRem(value.UserId, value.Key, value.Name);
            Data.WhereRemItems.Add(value);
        }

        public void DeleteWhereRem(string userId, string key, string name)
        {
            Own(userId);
            Data.WhereRemItems.RemoveAll(x => x.UserId == userId && x.Key == key && x.Name == name);
        }

        /// <summary>
        /// Makes the item the default of its key, and the others of the key not.
        /// </summary>
        public void SetDefaultWhereRem(string userId, string key, string name)
        {
            foreach (EnWhereRemItem item in ListWhereRemItems_UserKey(userId, key)) item.IsDefault = item.Name == name;
        }

        public List<EnWhereRemItem> ListWhereRemItems_User(string userId)
        {
            Own(userId);
            return Data.WhereRemItems.FindAll(x => x.UserId == userId);
        }

        public List<EnWhereRemItem> ListWhereRemItems_UserKey(string userId, string key)
        {
            Own(userId);
            return Data.WhereRemItems.FindAll(x => x.UserId == userId && x.Key == key);
        }

        public KeyText<bool> ResetUserConfig(long userId)
        {
            string id = Own(userId.ToString());
            Data.ConfigItems.RemoveAll(x => x.UserId == id);
            Data.WhereRemItems.RemoveAll(x => x.UserId == id);
            return Result(null);
        }
    }
}
