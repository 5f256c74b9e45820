/*
 * Checks three things inside a DefaultLoginScope: database settings read their defaults,
 * SQLServer_Port's default is also present in the appSettings file, and a value written there
 * later is what Properties.Settings returns.
 */
using System.Configuration;
using Xunit;

namespace ProxyManager.Bll.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void DatabaseDefaults_AreWrittenOnce_AndEditedValuesWin()
        {
            using (new DefaultLoginScope())
            {
                Assert.Equal("25002", Properties.Settings.Default.SQLServer_Port);
                Assert.Equal("25002", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["SQLServer_Port"].Value);
                Assert.Equal(string.Empty, Properties.Settings.Default.Access_Server);

                DefaultLoginScope.SetAppSetting("MySQL_Port", "3306");
                Assert.Equal("3306", Properties.Settings.Default.MySQL_Port);
            }
        }
    }
}
