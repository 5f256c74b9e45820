// Stands in for the settings file class of the Cake ConnectionFactory proxy service
// (Cake.ConnectionFactory.Proxy.Library.Configuration.Settings.ProxySettings): the settings of one
// proxy service, kept as JSON in <service folder>\Configuration\Settings\ProxySettings.json.
// Written from its callers in ProxyManager.Bll.ServicesControllerBL: load from a path, the
// database and deployment members copied there, save back to the same path, and the 2.7.1
// migration, which here brings the file's Version up to 2.7.1 and saves it.
using System;
using System.IO;
using Newtonsoft.Json;

namespace Cake.ConnectionFactory.Proxy.Library.Configuration.Settings
{
    public class ProxySettings
    {
        private static readonly Version V271 = new Version(2, 7, 1);

        private string filePath;

        /// <summary>
        /// Version of the settings file layout; a file without one predates 2.7.1.
        /// </summary>
        public string Version { get; set; }

        public DatabaseSettings DatabaseSettings { get; set; } = new DatabaseSettings();

        public DeploymentSettings DeploymentSettings { get; set; } = new DeploymentSettings();

        [JsonIgnore]
        public bool IsMigrationNeeded
        {
            get
            {
                Version version;
                return !System.Version.TryParse(Version, out version) || version < V271;
            }
        }

        /// <summary>
        /// Reads the settings file; a missing file throws.
        /// </summary>
        public static ProxySettings CreateProxySettings(string path)
        {
            var settings = JsonConvert.DeserializeObject<ProxySettings>(File.ReadAllText(path)) ?? new ProxySettings();
            settings.filePath = path;
            return settings;
        }

        /// <summary>
        /// Writes the settings back to the file they were read from.
        /// </summary>
        public void Save()
        {
            File.WriteAllText(filePath, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        public void MigrateV271()
        {
            if (IsMigrationNeeded)
            {
                Version = V271.ToString();
                Save();
            }
        }
    }

    public class DatabaseSettings
    {
        public string DbName { get; set; }

        public string DbPassword { get; set; }

        public string DbUser { get; set; }

        public string DbServer { get; set; }

        public string DbType { get; set; }

        public string SecurityInformation { get; set; }

        public bool UseWindowsAuthentication { get; set; }
    }

    public class DeploymentSettings
    {
        public int Port { get; set; }

        public bool EnableTraces { get; set; }

        public bool UseX509CertificateAuthentication { get; set; }

        public bool UseTrustedSubjectNames { get; set; }

        public string TrustedSubjectNames { get; set; }

        public bool UseContinuousSecurity { get; set; }
    }
}
