/*
 * Exercises the TLS certificate callback against three sources of trust: hosts trusted for the
 * session, hosts kept in the trusted-hosts file, and an external validation delegate. A class
 * fixture points XDG_CONFIG_HOME at a fresh folder just long enough for
 * ServerCentificateValidation's static constructor to run, so the file path it fixes lands there.
 * Each test then takes the installed callback through Callback and calls it directly. The
 * collection attribute keeps these tests from running in parallel with others in the same
 * collection.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Runtime.CompilerServices;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// Trusted TLS hosts. The trusted-hosts file goes to a temporary application data folder
    /// (XDG_CONFIG_HOME under Mono) while ServerCentificateValidation reads its paths.
    /// </summary>
    [Collection("Machine state")]
    public class TrustedHostsTests : IClassFixture<TrustedHostsTests.TrustedHostsFolder>
    {
        /// <summary>
        /// Built once for the class by xUnit and passed to the test constructor; its Dispose runs
        /// after the last test in the class.
        /// </summary>
        public class TrustedHostsFolder : IDisposable
        {
            public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            public TrustedHostsFolder()
            {
                string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
                try
                {
                    // Forces the static constructor now, while the variable points at Folder. A
                    // static constructor runs at most once per application domain, so the paths it
                    // reads stay fixed after the variable is put back. If the type was already
                    // initialized, this call does nothing.
                    RuntimeHelpers.RunClassConstructor(typeof(ServerCentificateValidation).TypeHandle);
                }
                finally
                {
                    // Restored in finally so that a throwing static constructor still leaves the
                    // environment as it was found.
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
                }
            }

            public void Dispose()
            {
                // The watcher would write the file back once it is removed.
                ServerCentificateValidation.FileSystemWatcher.EnableRaisingEvents = false;
                Directory.Delete(Folder, true);
            }
        }

        private readonly string _file;

        public TrustedHostsTests(TrustedHostsFolder folder)
        {
            // Expected location of the trusted-hosts file: a company-named subfolder inside the
            // fixture folder.
            _file = Path.Combine(folder.Folder, ServerCentificateValidation.CompanyName, ServerCentificateValidation.TrustedCertificateUrisFileName);
        }

        /// <summary>
        /// The process-wide callback that Initialization installs, with an external validation
        /// that trusts one host; ServicePointManager is left without it.
        /// </summary>
        private static RemoteCertificateValidationCallback Callback()
        {
            Initialization.Initialization.SubscribeServerCertificateValidationCallback(
                (serverRequest, certificate, chain, policyErrors) => serverRequest == "external.example.test");
            RemoteCertificateValidationCallback callback = ServicePointManager.ServerCertificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback = null;
            return callback;
        }

        private static bool AcceptsHost(string host)
        {
            // Passes a chain error, so a host is accepted only through a trust rule and not
            // through a valid certificate; only the host part of the URL is expected to matter.
            return Callback()(WebRequest.Create("https://" + host + "/path"), null, null, SslPolicyErrors.RemoteCertificateChainErrors);
        }

        [Fact]
        public void AddTrustedUriToSession_TrustsTheHostUntilRemoved()
        {
            Assert.False(AcceptsHost("session.example.test"));
            // Mixed case and a path on the added URI still trust the lower-case host, and removing
            // it through a different URI with the same host undoes that trust.
            ServerCentificateValidation.AddTrustedUriToSession(new Uri("https://Session.Example.test/login"));
            Assert.True(AcceptsHost("session.example.test"));
            ServerCentificateValidation.RemoveTrustedUriFromSession(new Uri("https://session.example.test"));
            Assert.False(AcceptsHost("session.example.test"));
        }

        [Fact]
        public void AddTrustedUriToFile_WritesTheHostToTheFile()
        {
            string errorMessage = null;
            Assert.True(ServerCentificateValidation.AddTrustedUriToFile("https://Files.Example.test/data", ref errorMessage));
            try
            {
                // The file is expected to hold only the lower-cased host. Adding the same host
                // again fails with a message, and text that is not a URI fails too.
                Assert.Equal(new[] { "files.example.test" }, File.ReadAllLines(_file));
                Assert.True(AcceptsHost("files.example.test"));
                Assert.False(ServerCentificateValidation.AddTrustedUriToFile("https://files.example.test", ref errorMessage));
                Assert.NotEmpty(errorMessage);
                Assert.False(ServerCentificateValidation.AddTrustedUriToFile("not a uri", ref errorMessage));
            }
            finally
            {
                // Runs in finally so that a failed assertion does not leave the host trusted in
                // the shared file for later tests.
                ServerCentificateValidation.RemoveSeveralTrustedUrisFromFile(new[] { "files.example.test" }, ref errorMessage);
            }
            Assert.Empty(File.ReadAllLines(_file));
        }

        [Fact]
        public void ValidateRemoteCertificate_AsksTheExternalValidationForOtherHosts()
        {
            Assert.True(AcceptsHost("external.example.test"));
            Assert.False(AcceptsHost("unknown.example.test"));
            // A sender that is not a WebRequest has no host to match, so the result is expected to
            // follow the policy errors alone: None passes, a name mismatch fails.
            Assert.True(Callback()(new SmtpClient(), null, null, SslPolicyErrors.None));
            Assert.False(Callback()(new SmtpClient(), null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
        }
    }
}
