/*
 * Checks how ServicesControllerBL registers proxy services, derives install and log paths, and
 * copies folders. The stub records each registered service as a file named after it inside
 * WINDOWSHOST_SERVICES, with one key=value line per sc option, and the tests read those lines
 * back. Dispose restores both environment variables and removes the temporary folder and the
 * service's install folder. If the install root did not exist before the test, Dispose also
 * removes the folder above it.
 */
using System;
using System.IO;
using Cake.ConnectionFactory.Proxy.Library.Configuration.Settings;
using Xunit;

namespace ProxyManager.Bll.Tests
{
    /// <summary>
    /// Runs the sc command lines through stubs/WindowsHost/cmd.exe (first on PATH) with its services
    /// kept in a temporary folder. The install folders sit under CommonApplicationData, which the
    /// code fixes, so each test removes the folders it made. Mono's ServiceController cannot look a
    /// service up, so the Service object that CreateProxyService returns after registering (and the
    /// settings it then writes) are not had here.
    /// </summary>
    public class ServicesControllerTests : IDisposable
    {
        /// <summary>
        /// Contains no spaces, since the bad-name theory shows that a name with a space is refused.
        /// </summary>
        private const string ServiceName = "PrivaraTestProxy";

        private readonly string oldPath = Environment.GetEnvironmentVariable("PATH");
        private readonly string oldServices = Environment.GetEnvironmentVariable("WINDOWSHOST_SERVICES");
        private readonly string services = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Parent of this service's install folder. It is worked out for each test, because xUnit
        /// creates a new instance per test.
        /// </summary>
        private readonly string installRoot = Path.GetDirectoryName(ServicesControllerBL.GetInstallationPath(ServiceName));
        /// <summary>
        /// Recorded before the test runs, so Dispose removes the root only if it appeared during
        /// this test.
        /// </summary>
        private readonly bool installRootExisted;

        public ServicesControllerTests()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary folder until one holds stubs/WindowsHost/cmd.exe, so
            // the tests find the stub from any build output depth.
            while (!File.Exists(Path.Combine(folder, "stubs", "WindowsHost", "cmd.exe")))
            {
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Prepending the stub folder makes it win over any real cmd.exe later on PATH.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(folder, "stubs", "WindowsHost") + Path.PathSeparator + oldPath);
            Environment.SetEnvironmentVariable("WINDOWSHOST_SERVICES", services);
            installRootExisted = Directory.Exists(installRoot);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", oldPath);
            Environment.SetEnvironmentVariable("WINDOWSHOST_SERVICES", oldServices);
            if (Directory.Exists(services))
            {
                Directory.Delete(services, true);
            }
            string serviceFolder = ServicesControllerBL.GetInstallationPath(ServiceName);
            if (Directory.Exists(serviceFolder))
            {
                Directory.Delete(serviceFolder, true);
            }
            // Deletes the folder above installRoot, not installRoot itself, and only when the root
            // was absent at construction.
            if (!installRootExisted && Directory.Exists(installRoot))
            {
                Directory.Delete(Path.GetDirectoryName(installRoot), true);
            }
        }

        [Fact]
        public void CreateProxyService_CopiesTheTemplate_AndRegistersADisabledDescribedServiceInTheGroup()
        {
            string errorMessage = null;
            ServicesControllerBL.CreateProxyService(ServiceName, "Privara test proxy", new ProxySettings(), ref errorMessage);

            string serviceFolder = ServicesControllerBL.GetInstallationPath(ServiceName);
            Assert.True(File.Exists(Path.Combine(serviceFolder, "Configuration", "Settings", "ProxySettings.json")));
            string[] registered = File.ReadAllLines(Path.Combine(services, ServiceName));
            // Expected binpath line: the service executable inside the install folder, followed by
            // the //service switch.
            Assert.Contains("binpath=" + Path.Combine(serviceFolder, "Cake.ConnectionFactory.Proxy.Service.exe") + " //service", registered);
            Assert.Contains("type=own", registered);
            Assert.Contains("start=disabled", registered);
            Assert.Contains("group=PrivaraProxyManagerGroup", registered);
            Assert.Contains("description=Privara test proxy", registered);
        }

        [Theory]
        [InlineData("")]
        [InlineData("Two words")]
        public void CreateProxyService_BadName_RegistersNothing(string serviceName)
        {
            string errorMessage = null;

            // An empty name and a name with a space both return null with a message and leave no
            // registration file. The services folder may never have been created, which the Exists
            // check allows.
            Assert.Null(ServicesControllerBL.CreateProxyService(serviceName, "Privara test proxy", new ProxySettings(), ref errorMessage));
            Assert.False(string.IsNullOrEmpty(errorMessage));
            Assert.False(Directory.Exists(services) && Directory.GetFiles(services).Length > 0);
        }

        [Fact]
        public void InstallationAndLogPaths()
        {
            // A whitespace-only name has no install path, while a valid one sits under
            // CommonApplicationData/ProxyManager.Bll/Proxy Services. A null name gives an empty
            // log path rather than null.
            Assert.Null(ServicesControllerBL.GetInstallationPath(" "));
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ProxyManager.Bll", "Proxy Services", ServiceName), ServicesControllerBL.GetInstallationPath(ServiceName));
            Assert.Equal(string.Empty, ServicesControllerBL.GetLogFilePath(null));
        }

        [Fact]
        public void CopyFolder_ReplacesTheDestinationWithTheWholeTree()
        {
            string source = Path.Combine(services, "source");
            string destination = Path.Combine(services, "destination");
            Directory.CreateDirectory(Path.Combine(source, "Configuration", "Settings"));
            File.WriteAllText(Path.Combine(source, "root.txt"), "root");
            File.WriteAllText(Path.Combine(source, "Configuration", "Settings", "nested.txt"), "nested");
            Directory.CreateDirectory(destination);
            File.WriteAllText(Path.Combine(destination, "stale.txt"), "stale");

            // The destination already holds stale.txt, so its absence afterwards shows that the
            // copy replaces the folder rather than merging into it; nested subfolders come across
            // too.
            ServicesControllerBL.CopyFolder(source, destination);

            Assert.Equal("root", File.ReadAllText(Path.Combine(destination, "root.txt")));
            Assert.Equal("nested", File.ReadAllText(Path.Combine(destination, "Configuration", "Settings", "nested.txt")));
            Assert.False(File.Exists(Path.Combine(destination, "stale.txt")));
        }
    }
}
