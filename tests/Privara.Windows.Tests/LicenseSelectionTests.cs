/*
 * Checks the error strings that the license selection view model's indexer returns for Port and
 * FlexLmTimeout; any non-empty string counts as an error.
 */
using Privara.Licensing;
using Privara.Windows.Licensing.UI.LicenseSelection;
using Xunit;

namespace Privara.Windows.Tests
{
    public class LicenseSelectionTests
    {
        /// <summary>
        /// Port is required only when the license server is chosen. A null port errors in server
        /// mode, 27000 passes, and a null port in file mode passes.
        /// </summary>
        [Theory]
        [InlineData(true, false, null, true)]
        [InlineData(true, false, 27000, false)]
        [InlineData(false, true, null, false)]
        public void Port_IsRequiredInServerModeOnly(bool useServer, bool useFile, int? port, bool error)
        {
            var viewModel = new LicenseSelectionWindowViewModel { UseLicenseServer = useServer, UseLicenseFile = useFile, ShowLicenseFileConfig = true, Port = port, MustValidateProperty = true };

            Assert.Equal(error, viewModel[LicenseSelectionWindowViewModel.PortPropertyName].Length > 0);
        }

        /// <summary>
        /// Both bounds are inclusive: Min and Max pass, one below Min or one above Max fails, and
        /// null passes.
        /// </summary>
        [Theory]
        [InlineData(null, false)]
        [InlineData(FeatureDefaults.MinEnvFlexLmTimeout, false)]
        [InlineData(FeatureDefaults.MaxEnvFlexLmTimeout, false)]
        [InlineData(FeatureDefaults.MinEnvFlexLmTimeout - 1, true)]
        [InlineData(FeatureDefaults.MaxEnvFlexLmTimeout + 1, true)]
        public void FlexLmTimeout_IsEmptyOrWithinTheBounds(int? timeout, bool error)
        {
            var viewModel = new LicenseSelectionWindowViewModel { FlexLmTimeout = timeout, MustValidateProperty = true };

            Assert.Equal(error, viewModel[LicenseSelectionWindowViewModel.FlexLmTimeoutPropertyName].Length > 0);
        }
    }
}
