/*
 * Keeps settings as item elements of one XML tree, loaded once when constructed; reads search that
 * tree in memory, and each write updates or adds an item and then saves the whole tree to the
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TorsaRen.Framework.Config;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// Settings kept in an XML file on this machine; each write saves the file.
    /// </summary>
    public class LocalConfig : IConfig
    {
        private readonly string fileName;
        private readonly XElement root;

        public LocalConfig(string fileName)
        {
            this.fileName = fileName;
            // A missing file starts with an empty root, and the file appears only on the first
            // write.
            root = File.Exists(fileName) ? XElement.Load(fileName) : new XElement("config");
        }

        private XElement Find(string section, string key)
        {
            // Both section and key must match; if an item is duplicated, the first one wins.
            return root.Elements("item").FirstOrDefault(x => (string)x.Attribute("section") == section && (string)x.Attribute("key") == key);
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            XElement item = Find(section, key);
            return item == null ? defaultValue : (string)item.Attribute("value");
        }

        public void WriteString(string section, string key, string value)
        {
            XElement item = Find(section, key);
            if (item == null) root.Add(item = new XElement("item", new XAttribute("section", section), new XAttribute("key", key)));
            // Null is stored as empty, so a later read returns an empty string, not the default.
            item.SetAttributeValue("value", value ?? string.Empty);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            root.Save(fileName);
        }
    }
}
