/*
 * Saves and restores the licence source settings of a LicenseInfo through
 * BaseXmlConfigurationFile, which holds one static document at a time. Each member runs its own
 * Open, then reads or writes, then Close, so no two of these calls may overlap and none leaves a
 * file open. Strings are stored as they are; the three flags go through XmlConvert as "true" or
 * "false" and come back through ReadBool.
 */
using System.Xml;
using Privara.Licensing;

namespace Privara.Settings
{
    /// <summary>
    /// The licence source chosen in LicenseSelectionWindow, kept in the machine-wide XML settings
    /// file named LicenseInfo (see BaseXmlConfigurationFile).
    /// </summary>
    public static class BasicLicenseInfoXmlConfigurationFile
    {
        private const string FileName = "LicenseInfo";

        /// <summary>
        /// True once a licence source has been saved.
        /// </summary>
        public static bool HasSettings
        {
            get
            {
                BaseXmlConfigurationFile.Open(FileName);
                // UseServer acts as the marker: SaveLicenseInfo always writes it as non-null flag
                // text, so its absence means nothing was saved, even when the file exists.
                bool hasSettings = BaseXmlConfigurationFile.GetSetting(nameof(LicenseInfo.UseServer), null) != null;
                BaseXmlConfigurationFile.Close();
                return hasSettings;
            }
        }

        /// <summary>
        /// Fills licenseInfo (a new one when null) from the file; a value the file lacks keeps what
        /// licenseInfo held.
        /// </summary>
        public static void ReadLicenseInfo(ref LicenseInfo licenseInfo)
        {
            // The ref parameter hands a fresh instance back to a caller that passed null.
            if (licenseInfo == null)
            {
                licenseInfo = new LicenseInfo();
            }

            BaseXmlConfigurationFile.Open(FileName);
            licenseInfo.UseServer = ReadBool(nameof(LicenseInfo.UseServer), licenseInfo.UseServer);
            // A key saved with a null string has its value attribute dropped by WriteSetting, so
            // it reads back as null here instead of keeping the current value.
            licenseInfo.ServerName = BaseXmlConfigurationFile.GetSetting(nameof(LicenseInfo.ServerName), licenseInfo.ServerName);
            licenseInfo.Port = BaseXmlConfigurationFile.GetSetting(nameof(LicenseInfo.Port), licenseInfo.Port);
            licenseInfo.AdditionalServers = BaseXmlConfigurationFile.GetSetting(nameof(LicenseInfo.AdditionalServers), licenseInfo.AdditionalServers);
            licenseInfo.ServersAsCluster = ReadBool(nameof(LicenseInfo.ServersAsCluster), licenseInfo.ServersAsCluster);
            licenseInfo.FlexLmTimeout = BaseXmlConfigurationFile.GetSetting(nameof(LicenseInfo.FlexLmTimeout), licenseInfo.FlexLmTimeout);
            licenseInfo.UseFile = ReadBool(nameof(LicenseInfo.UseFile), licenseInfo.UseFile);
            licenseInfo.LicenseFolderPath = BaseXmlConfigurationFile.GetSetting(nameof(LicenseInfo.LicenseFolderPath), licenseInfo.LicenseFolderPath);
            BaseXmlConfigurationFile.Close();
        }

        public static void SaveLicenseInfo(LicenseInfo licenseInfo)
        {
            BaseXmlConfigurationFile.Open(FileName);
            BaseXmlConfigurationFile.WriteSetting(nameof(LicenseInfo.UseServer), XmlConvert.ToString(licenseInfo.UseServer));
            BaseXmlConfigurationFile.WriteSetting(nameof(LicenseInfo.ServerName), licenseInfo.ServerName);
            BaseXmlConfigurationFile.WriteSetting(nameof(LicenseInfo.Port), licenseInfo.Port);
            BaseXmlConfigurationFile.WriteSetting(nameof(LicenseInfo.AdditionalServers), licenseInfo.AdditionalServers);
            BaseXmlConfigurationFile.WriteSetting(nameof(LicenseInfo.ServersAsCluster), XmlConvert.ToString(licenseInfo.ServersAsCluster));
            BaseXmlConfigurationFile.WriteSetting(nameof(LicenseInfo.FlexLmTimeout), licenseInfo.FlexLmTimeout);
            BaseXmlConfigurationFile.WriteSetting(nameof(LicenseInfo.UseFile), XmlConvert.ToString(licenseInfo.UseFile));
            BaseXmlConfigurationFile.WriteSetting(nameof(LicenseInfo.LicenseFolderPath), licenseInfo.LicenseFolderPath);
            // Save creates the settings folder when it is missing; Close must come after it, since
            // Close drops the document that Save writes.
            BaseXmlConfigurationFile.Save();
            BaseXmlConfigurationFile.Close();
        }

        private static bool ReadBool(string key, bool defaultValue)
        {
            string value = BaseXmlConfigurationFile.GetSetting(key, null);
            // XmlConvert.ToBoolean also accepts "1" and "0" and throws a FormatException for any
            // other text.
            return value != null ? XmlConvert.ToBoolean(value) : defaultValue;
        }
    }
}
