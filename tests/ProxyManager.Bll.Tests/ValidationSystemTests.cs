/*
 * Saves and reads back the validation-system choice, where only the value "ad" turns off the
 * built-in system. Also checks that login in that mode no longer accepts the default credentials.
 */
using Xunit;

namespace ProxyManager.Bll.Tests
{
    public class ValidationSystemTests
    {
        /// <summary>
        /// Any other string, and null, both count as built-in, and every save reports success.
        /// </summary>
        [Theory]
        [InlineData("ad", false)]
        [InlineData("anything else", true)]
        [InlineData(null, true)]
        public void SavedValidationSystem_IsReadBack(string validationSystem, bool expectedBuiltin)
        {
            using (new SettingsFileScope("DbProxyManagerValidationSystem"))
            {
                string errorMessage;

                Assert.True(ValidationSystemManager.SaveValidationSystem(validationSystem, out errorMessage));
                ValidationSystemManager.ReadConfigurations(out bool useBuiltinValidationSystem);
                Assert.Equal(expectedBuiltin, useBuiltinValidationSystem);
            }
        }

        [Fact]
        public void ReadConfigurations_WithoutSettingsFile_UsesBuiltin()
        {
            // With the file moved aside and nothing saved, the built-in system is used by default.
            using (new SettingsFileScope("DbProxyManagerValidationSystem"))
            {
                ValidationSystemManager.ReadConfigurations(out bool useBuiltinValidationSystem);

                Assert.True(useBuiltinValidationSystem);
            }
        }

        [Fact]
        public void Login_InAdMode_GoesToDirectorySignIn()
        {
            using (new DefaultLoginScope())
            {
                string errorMessage = null;
                // Switching to the AD value inside a default login scope makes the default
                // credentials fail with NoValidLogin.
                ValidationSystemManager.SaveValidationSystem(ValidationSystemManager.ValidationSystemConfigADValue, out errorMessage);

                // The built-in default login no longer counts; the directory stand-in grants nothing.
                Assert.False(LoginControllerBL.Login(DefaultLoginScope.UserName, DefaultLoginScope.Password, ref errorMessage));
                Assert.Equal(Properties.Resources.NoValidLogin, errorMessage);
            }
        }
    }
}
