/*
 * DefaultLoginScope writes a DefaultToken holding the encrypted default login into the host
 * configuration. It also drops the stored login list and its CRC, so each test starts with only
 * that login. It moves the validation-system settings file aside through a SettingsFileScope and
 * restores that file, along with the configuration, on Dispose.
 */
using System;
using System.Configuration;
using System.IO;
using Core.Extensions;
using Newtonsoft.Json;
using Privara.Crypto;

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
        /// <summary>
        /// Field initializers run before the constructor body, so the validation-system file is
        /// already moved aside when the default login is written.
        /// </summary>
        private readonly SettingsFileScope validationSystemFile = new SettingsFileScope("DbProxyManagerValidationSystem");

        internal DefaultLoginScope(bool withDefaultToken = true)
        {
            previousConfig = File.Exists(configPath) ? File.ReadAllBytes(configPath) : null;
            // The token holds the user name and the password run through ToSha256, under the
            // property names given here.
            var login = JsonConvert.SerializeObject(new { UserName, SeriarizablePassword = Password.ToSha256() });
            // With withDefaultToken false, the key is still written, but with an empty value.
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
            // Removing the key before adding it leaves exactly the given value; Save then writes
            // only the modified parts.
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
            // Drops the cached appSettings section so that the next read sees the restored file.
            ConfigurationManager.RefreshSection("appSettings");
            validationSystemFile.Dispose();
        }
    }
}
