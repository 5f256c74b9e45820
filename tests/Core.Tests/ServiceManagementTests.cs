/*
 * Runs ServiceManagement's sc command lines against a stub cmd.exe that records each service as a
 * file in a temporary folder, then reads those files to check the options passed. The constructor
 * puts the stub first on PATH and points WINDOWSHOST_SERVICES at the folder. Dispose restores both
 * variables and deletes the folder. The "Machine state" collection keeps these tests from running
 * in parallel with other classes in that collection.
 */
using System;
using System.IO;
using Core.Extensions;
using Core.Windows.Service;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// Runs the sc command lines through stubs/WindowsHost/cmd.exe (first on PATH) with its services
    /// kept in a temporary folder. Mono's ServiceController cannot look a service up, so the
    /// lookups after a command (TryGetService) find nothing here.
    /// </summary>
    [Collection("Machine state")]
    public class ServiceManagementTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes the variables, so Dispose can put them back;
        /// restoring a null value removes the variable.
        /// </summary>
        private readonly string _oldPath = Environment.GetEnvironmentVariable("PATH");
        private readonly string _oldServices = Environment.GetEnvironmentVariable("WINDOWSHOST_SERVICES");
        /// <summary>
        /// A random name under the temp folder; nothing here creates it, and Dispose deletes it
        /// only if it exists.
        /// </summary>
        private readonly string _services = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ServiceManagementTests()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the output folder to the first ancestor that holds
            // stubs\WindowsHost\cmd.exe; if none has it, GetDirectoryName ends at null and
            // Path.Combine throws.
            while (!File.Exists(Path.Combine(folder, "stubs", "WindowsHost", "cmd.exe")))
            {
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Prepended so the stub is found before any other cmd.exe on PATH.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(folder, "stubs", "WindowsHost") + Path.PathSeparator + _oldPath);
            Environment.SetEnvironmentVariable("WINDOWSHOST_SERVICES", _services);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", _oldPath);
            Environment.SetEnvironmentVariable("WINDOWSHOST_SERVICES", _oldServices);
            if (Directory.Exists(_services))
            {
                Directory.Delete(_services, true);
            }
        }

        [Fact]
        public void CreateService_RegistersTheServiceWithItsOptions()
        {
            // The dependency list includes a blank entry and one with a trailing space.
            ServiceManagement.CreateService("PrivaraTestService", @"C:\Program Files\Proxy\proxy.exe //service", null,
                ServiceType.Own, ServiceStartType.Disabled, ServiceStartErrorSeverity.Normal, "PrivaraProxyManagerGroup",
                new[] { "Tcpip", " ", "Dnscache " }, null, "Proxy (test)");

            string[] registered = File.ReadAllLines(Path.Combine(_services, "PrivaraTestService"));
            Assert.Contains(@"binpath=C:\Program Files\Proxy\proxy.exe //service", registered);
            Assert.Contains("type=own", registered);
            Assert.Contains("start=disabled", registered);
            Assert.Contains("error=normal", registered);
            Assert.Contains("group=PrivaraProxyManagerGroup", registered);
            // "Tcpip/Dnscache": the blank entry is dropped, the trailing space trimmed, and the
            // rest joined with '/'.
            Assert.Contains("depend=Tcpip/Dnscache", registered);
            Assert.Contains("displayname=Proxy (test)", registered);
        }

        [Fact]
        public void ServiceNameChecks_QueryTheServiceControlManager()
        {
            string errorMessage = null;
            // A name no service uses is valid as a new name with an empty message, invalid as an
            // existing name with a message, and cannot be deleted.
            Assert.True("PrivaraNoSuchService".IsValidAsNewServiceName(ref errorMessage));
            Assert.Equal(string.Empty, errorMessage);
            Assert.False("PrivaraNoSuchService".IsValidAsExistingServiceName(ref errorMessage));
            Assert.NotEmpty(errorMessage);
            Assert.False(ServiceManagement.DeleteService("PrivaraNoSuchService"));
        }

        [Theory]
        [InlineData("")]
        [InlineData("Two words")]
        public void CreateService_RejectsANameWithSpaces(string serviceName)
        {
            // Both the empty name and the name with a space throw ArgumentException.
            Assert.Throws<ArgumentException>(() => ServiceManagement.CreateService(serviceName, "proxy.exe"));
        }
    }
}
