/*
 * Reads database connection settings for SQL Server, MySQL and the Access_ keys from the
 * appSettings section of the executable's configuration file. Each property getter first writes a
 * built-in value for its key if the key is absent, then reads the key back, so merely reading a
 * property can create entries and save the file. Nothing is cached: every read and write reopens
 * the configuration from disk through ConfigurationManager. A separate internal setter stores a
 * serialized login list together with an encrypted SHA-256 digest of that list under a second key.
 */
using System;
using System.Configuration;

using Core;
using Core.Logging;
using Core.Extensions;

namespace ProxyManager.Bll.Properties
{
    internal class Settings
    {
        /// <summary>
        /// Shared instance taken from Singleton&lt;Settings&gt;.Instance; it carries no fields, so
        /// every property value comes straight from the file at the moment it is read.
        /// </summary>
        public static readonly Settings Default = Singleton<Settings>.Instance;

        /// <summary>
        /// Constants come in pairs: an appSettings key name and the value AddAppSettings writes
        /// when that key is missing from the file.
        /// </summary>
        private const string STR_SQLServer_Db_Name = "SQLServer_Db_Name";
        private const string STR_Default_SQLServer_Db_Name = "Rqa Quality Analyzer v17.1 (English) - Test";
        private const string STR_MySQL_Db_Name = "MySQL_Db_Name";
        private const string STR_Default_MySQL_Db_Name = "rqa quality analyzer v17.1 (english) - test";
        private const string STR_SQLServer_Password = "SQLServer_Password";
        private const string STR_Default_SQLServer_Password = "<sqlserver-password>";
        private const string STR_MySQL_Password = "MySQL_Password";
        private const string STR_Default_MySQL_Password = "<mysql-password>";
        private const string STR_SQLServer_Server = "SQLServer_Server";
        private const string STR_SQLEXPRESS2008 = "db-server.example\\SQLEXPRESS2008";
        private const string STR_SQLServer_User = "SQLServer_User";
        private const string STR_Tester = "tester";
        private const string STR_SQLServer_Port = "SQLServer_Port";
        private const string STR_25002 = "25002";
        private const string STR_MySQL_Port = "MySQL_Port";
        private const string STR_25003 = "25003";
        private const string STR_MySQL_Server = "MySQL_Server";
        private const string STR_Default_MySQL_Server = "db-server.example";
        private const string STR_MySQL_User = "MySQL_User";
        private const string STR_Access_Port = "Access_Port";
        private const string STR_25001 = "25001";
        private const string STR_Access_Db_Name = "Access_Db_Name";
        private const string STR_Access_Password = "Access_Password";
        private const string STR_Access_User = "Access_User";
        private const string STR_Access_Server = "Access_Server";

        /// <summary>
        /// Every property follows the same two steps in this order; seeding the key first means
        /// ReadSetting normally finds it instead of hitting a missing entry and returning null.
        /// </summary>
        public string SQLServer_Db_Name
        {
            get
            {
                // An existing value in the file is never replaced here, so hand edits to the
                // configuration survive repeated reads.
                AddAppSettings(STR_SQLServer_Db_Name, STR_Default_SQLServer_Db_Name);
                return ReadSetting(STR_SQLServer_Db_Name);
            }
        }

        public string MySQL_Db_Name
        {
            get
            {
                AddAppSettings(STR_MySQL_Db_Name, STR_Default_MySQL_Db_Name);
                return ReadSetting(STR_MySQL_Db_Name);
            }
        }

        public string SQLServer_Password
        {
            get
            {
                AddAppSettings(STR_SQLServer_Password, STR_Default_SQLServer_Password);
                return ReadSetting(STR_SQLServer_Password);
            }
        }

        public string MySQL_Password
        {
            get
            {
                AddAppSettings(STR_MySQL_Password, STR_Default_MySQL_Password);
                return ReadSetting(STR_MySQL_Password);
            }
        }

        public string SQLServer_Server
        {
            get
            {
                AddAppSettings(STR_SQLServer_Server, STR_SQLEXPRESS2008);
                return ReadSetting(STR_SQLServer_Server);
            }
        }

        public string SQLServer_User
        {
            get
            {
                AddAppSettings(STR_SQLServer_User, STR_Tester);
                return ReadSetting(STR_SQLServer_User);
            }
        }

        public string SQLServer_Port
        {
            get
            {
                AddAppSettings(STR_SQLServer_Port, STR_25002);
                return ReadSetting(STR_SQLServer_Port);
            }
        }

        public string MySQL_Port
        {
            get
            {
                AddAppSettings(STR_MySQL_Port, STR_25003);
                return ReadSetting(STR_MySQL_Port);
            }
        }


        public string MySQL_Server
        {
            get
            {
                AddAppSettings(STR_MySQL_Server, STR_Default_MySQL_Server);
                return ReadSetting(STR_MySQL_Server);
            }
        }

        /// <summary>
        /// Shares its seed value with SQLServer_User, so both users start out identical until one
        /// is edited in the file.
        /// </summary>
        public string MySQL_User
        {
            get
            {
                AddAppSettings(STR_MySQL_User, STR_Tester);
                return ReadSetting(STR_MySQL_User);
            }
        }

        public string Access_Port
        {
            get
            {
                AddAppSettings(STR_Access_Port, STR_25001);
                return ReadSetting(STR_Access_Port);
            }
        }

        /// <summary>
        /// The four Access_ keys are seeded with an empty string, so after the first read they
        /// return "" rather than null until someone fills them in.
        /// </summary>
        public string Access_Db_Name
        {
            get
            {
                AddAppSettings(STR_Access_Db_Name, string.Empty);
                return ReadSetting(STR_Access_Db_Name);
            }
        }

        public string Access_Password
        {
            get
            {
                AddAppSettings(STR_Access_Password, string.Empty);
                return ReadSetting(STR_Access_Password);
            }
        }

        public string Access_Server
        {
            get
            {
                AddAppSettings(STR_Access_Server, string.Empty);
                return ReadSetting(STR_Access_Server);
            }
        }

        public string Access_User
        {
            get
            {
                AddAppSettings(STR_Access_User, string.Empty);
                return ReadSetting(STR_Access_User);
            }
        }

        public Settings()
        {
        }

        /// <summary>
        /// Insert-or-overwrite counterpart of AddAppSettings: adds the key when absent, otherwise
        /// replaces its value, then saves. Every exception is logged and swallowed, so callers get
        /// no signal that the write failed.
        /// </summary>
        private static void AddUpdateAppSettings(string key, string value)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;

                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                // Modified mode writes only the changed entries; RefreshSection then makes
                // ConfigurationManager reread appSettings instead of serving its cached copy.
                configFile.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Insert-only: it touches and saves the file only when the key is missing. Only
        /// ConfigurationErrorsException is caught and logged; any other exception escapes to the
        /// property getter that called it.
        /// </summary>
        private static void AddAppSettings(string key, string value)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                // If the add or save fails, the key stays absent and the following ReadSetting
                // call logs an error and returns null.
                if ((settings[key] == null))
                {
                    settings.Add(key, value);
                    configFile.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                CoreLog.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Gets the setting value in app.config file 
        /// </summary>
        /// <param name="key">The setting id</param>
        internal static string ReadSetting(string key)
        {
            // Opens the configuration file fresh on each call rather than using
            // ConfigurationManager.AppSettings. For a missing key settings[key] is null, so
            // reading .Value throws; the exception is logged and null is returned.
            string result = null;
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                result = settings[key].Value;
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Writes the serialized list first and then the "CRC" key, which holds the list's SHA-256
        /// digest encrypted by the hybrid encryption service with three fixed tokens. The two
        /// entries are saved in separate writes, one after the other.
        /// </summary>
        internal static void SetValidLoginsSerialized(string value)
        {
            AddUpdateAppSettings("ValidLoginsSerialized", value);
            AddUpdateAppSettings("CRC", Privara.Crypto.HybridService.GetInstance().EncryptText(value.ToSha256(), KeyDataValues26.token1, KeyDataValues26.token2, KeyDataValues26.token3));
        }

    }
}
