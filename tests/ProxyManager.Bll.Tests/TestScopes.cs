using System;
using System.Configuration;
using System.IO;
using Core.Extensions;
using Core.Utils;
using Newtonsoft.Json;
using Privara.Crypto;
using Privara.Settings;

namespace ProxyManager.Bll.Tests
{
    /// <summary>
    /// Gives the test host's own .config (the executable configuration that LoginControllerBL and
    /// Properties.Settings read and write) a default login, and puts the file back on Dispose.
    /// </summary>
    internal sealed class DefaultLoginScope : IDisposable
    {
        internal const string UserName = "admin";
        internal const string Password = "admin-password";

        private readonly string configPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
        private readonly byte[] previousConfig;
        private readonly SettingsFileScope validationSystemFile = new SettingsFileScope("DbProxyManagerValidationSystem");

        internal DefaultLoginScope(bool withDefaultToken = true)
        {
            previousConfig = File.Exists(configPath) ? File.ReadAllBytes(configPath) : null;
            var login = JsonConvert.SerializeObject(new { UserName, SeriarizablePassword = Password.ToSha256() });
            var defaultToken = withDefaultToken ? HybridService.GetInstance().EncryptText(login, KeyDataValues26.token1, KeyDataValues26.token2, KeyDataValues26.token3) : string.Empty;
            SetAppSetting("DefaultToken", defaultToken, "ValidLoginsSerialized", "CRC");
        }

        /// <summary>
        /// Sets the key and drops the keys named after it.
        /// </summary>
        internal static void SetAppSetting(string key, string value, params string[] removeKeys)
        {
            var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (var removeKey in removeKeys)
            {
                configFile.AppSettings.Settings.Remove(removeKey);
            }
            configFile.AppSettings.Settings.Remove(key);
            configFile.AppSettings.Settings.Add(key, value);
            configFile.Save(ConfigurationSaveMode.Modified);
        }

        public void Dispose()
        {
            if (previousConfig != null)
            {
                File.WriteAllBytes(configPath, previousConfig);
            }
            else
            {
                File.Delete(configPath);
            }
            ConfigurationManager.RefreshSection("appSettings");
            validationSystemFile.Dispose();
        }
    }

    /// <summary>
    /// BaseXmlConfigurationFile keeps its files in one machine-wide folder that a test cannot move,
    /// so this puts back on Dispose what the named file held before (or deletes it).
    /// </summary>
    internal sealed class SettingsFileScope : IDisposable
    {
        private readonly string path;
        private readonly byte[] previousContent;

        internal SettingsFileScope(string name)
        {
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppNameUtils.GetCompanyNameFromAssembly(typeof(BaseXmlConfigurationFile).Assembly), name + ".xml");
            previousContent = File.Exists(path) ? File.ReadAllBytes(path) : null;
            if (previousContent != null)
            {
                File.Delete(path);
            }
        }

        public void Dispose()
        {
            if (previousContent != null)
            {
                File.WriteAllBytes(path, previousContent);
            }
            else if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
