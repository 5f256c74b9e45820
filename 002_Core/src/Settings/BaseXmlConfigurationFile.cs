using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Core.Utils;

namespace Privara.Settings
{
    /// <summary>
    /// Named XML settings files of key/value pairs, kept for the whole machine in
    /// CommonApplicationData\&lt;company&gt;\&lt;name&gt;.xml. One file is open at a time: Open loads it
    /// (or starts an empty one when it does not exist yet), GetSetting and WriteSetting work on the
    /// loaded copy, Save writes it to disk and Close lets it go.
    /// </summary>
    public static class BaseXmlConfigurationFile
    {
        private const string RootElementName = "settings";
        private const string SettingElementName = "setting";
        private const string KeyAttributeName = "key";
        private const string ValueAttributeName = "value";

        private static readonly string SettingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppNameUtils.GetCompanyNameFromAssembly(Assembly.GetExecutingAssembly()));

        private static string filePath;
        private static XDocument document;

        public static void Open(string name)
        {
            filePath = Path.Combine(SettingsFolder, name + ".xml");
            document = File.Exists(filePath) ? XDocument.Load(filePath) : new XDocument(new XElement(RootElementName));
        }

        /// <summary>
        /// Returns defaultValue when the open file holds no setting with that key.
        /// </summary>
        public static string GetSetting(string key, string defaultValue)
        {
            var setting = FindSetting(key);
            return setting != null ? (string)setting.Attribute(ValueAttributeName) : defaultValue;
        }

        /// <summary>
        /// Adds the setting or overwrites its value; nothing reaches the disk before Save.
        /// </summary>
        public static void WriteSetting(string key, string value)
        {
            var setting = FindSetting(key);
            if (setting == null)
            {
                setting = new XElement(SettingElementName, new XAttribute(KeyAttributeName, key));
                document.Root.Add(setting);
            }
            setting.SetAttributeValue(ValueAttributeName, value);
        }

        public static void Save()
        {
            Directory.CreateDirectory(SettingsFolder);
            document.Save(filePath);
        }

        public static void Close()
        {
            document = null;
            filePath = null;
        }

        private static XElement FindSetting(string key)
        {
            return document.Root.Elements(SettingElementName).FirstOrDefault(e => (string)e.Attribute(KeyAttributeName) == key);
        }
    }
}
