/*
 * Round-trips license details and registration details through their XML settings files. Each test
 * runs inside a SettingsFileScope, so the machine-wide file starts out absent and is put back
 * afterwards.
 */
using Privara.Licensing;
using Privara.Licensing.UI;
using Privara.Settings;
using ProxyManager.Bll.Tests;
using Xunit;

namespace Privara.Windows.Tests
{
    public class LicensingSettingsTests
    {
        [Fact]
        public void LicenseInfo_IsSavedAndReadBack()
        {
            using (new SettingsFileScope("LicenseInfo"))
            {
                // With the file moved aside by the scope, no saved settings are reported.
                Assert.False(BasicLicenseInfoXmlConfigurationFile.HasSettings);

                BasicLicenseInfoXmlConfigurationFile.SaveLicenseInfo(new LicenseInfo { UseServer = true, ServerName = "lic1", Port = "27000", AdditionalServers = "lic2,lic3", ServersAsCluster = true, FlexLmTimeout = null, UseFile = false, LicenseFolderPath = "/licenses" });

                Assert.True(BasicLicenseInfoXmlConfigurationFile.HasSettings);
                // A cleared timeout is saved as cleared and wins over the value the object held.
                var read = new LicenseInfo { FlexLmTimeout = "5", UseFile = true };
                // Reading fills the passed object in place. UseFile was set to true beforehand and
                // must come back as the saved false, so saved fields overwrite what the object
                // held.
                BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref read);
                Assert.Equal(new object[] { true, "lic1", "27000", "lic2,lic3", true, null, false, "/licenses" },
                    new object[] { read.UseServer, read.ServerName, read.Port, read.AdditionalServers, read.ServersAsCluster, read.FlexLmTimeout, read.UseFile, read.LicenseFolderPath });
            }
        }

        [Fact]
        public void PrekeyInfo_IsSavedAndReadBack()
        {
            using (new SettingsFileScope("PrekeyInfo"))
            {
                var read = new PrekeyInfo();
                // Before any save, the fields stay unset.
                PrekeyInfoXmlConfigurationFile.ReadPrekeyInfo(ref read);
                Assert.Null(read.Username);

                // The company value contains & and <, so reading back the exact string shows that
                // XML special characters survive the round trip.
                PrekeyInfoXmlConfigurationFile.SavePrekeyInfo(new PrekeyInfo { Username = "Ann Lee", Company = "Lee & Co <Ltd>", Telephone = "+1 555 0100", Mail = "ann@example.com" });

                read = new PrekeyInfo();
                PrekeyInfoXmlConfigurationFile.ReadPrekeyInfo(ref read);
                Assert.Equal(new[] { "Ann Lee", "Lee & Co <Ltd>", "+1 555 0100", "ann@example.com" }, new[] { read.Username, read.Company, read.Telephone, read.Mail });
            }
        }
    }
}
