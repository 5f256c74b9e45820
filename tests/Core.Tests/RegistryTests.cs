/*
 * Exercises registry-reading helpers against the emulated registry: each test either writes the
 * keys a helper looks for through SetValue or records, through Track, keys the helper itself will
 * create, then calls the helper and checks what it reports. Track and Dispose work as a pair.
 * Track notes, before any write, the shortest prefix of the path that does not exist yet. Dispose
 * later removes only keys from that point down, so keys present before the test survive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// Registry jobs on Mono's emulated registry. Each test writes its keys first; Dispose deletes
    /// them and any parent key they left empty that did not exist before.
    /// </summary>
    public class RegistryTests : IDisposable
    {
        /// <summary>
        /// Each entry holds the hive, the full path, and the first missing prefix, or null when the
        /// whole path already existed.
        /// </summary>
        private readonly List<Tuple<RegistryKey, string, string>> _keys = new List<Tuple<RegistryKey, string, string>>();

        /// <summary>
        /// Remembers a key the test (or the code under test) creates, and the first of its
        /// parents that is missing now.
        /// </summary>
        private void Track(RegistryKey hive, string path)
        {
            string firstMissing = null;
            string[] parts = path.Split('\\');
            // Walks prefixes from the shortest: for "A\B\C" it opens "A", then "A\B", then
            // "A\B\C", stopping at the first one OpenSubKey returns null for; i runs up to
            // parts.Length because Join with count i covers parts 0 to i-1.
            for (int i = 1; i <= parts.Length && firstMissing == null; i++)
            {
                using (RegistryKey existing = hive.OpenSubKey(string.Join("\\", parts, 0, i)))
                {
                    // An existing prefix sets null, which keeps the loop going; the using closes
                    // each opened handle.
                    firstMissing = existing == null ? string.Join("\\", parts, 0, i) : null;
                }
            }
            _keys.Add(Tuple.Create(hive, path, firstMissing));
        }

        private void SetValue(RegistryKey hive, string path, string name, object value)
        {
            // Track must run before CreateSubKey, because afterwards every prefix exists and
            // nothing would be recorded as missing.
            Track(hive, path);
            using (RegistryKey key = hive.CreateSubKey(path))
            {
                key.SetValue(name, value);
            }
        }

        public void Dispose()
        {
            // Walks backwards so later keys are removed first; an entry whose firstMissing is null
            // was already there and is left alone.
            for (int i = _keys.Count - 1; i >= 0; i--)
            {
                RegistryKey hive = _keys[i].Item1;
                string path = _keys[i].Item2, firstMissing = _keys[i].Item3;
                if (firstMissing == null)
                {
                    continue;
                }
                // Passing false means no throw when the key is already gone, e.g. when an earlier
                // entry with the same path deleted it.
                hive.DeleteSubKeyTree(path, false);
                // Climbs one parent at a time but never above firstMissing: with path "A\B\C" and
                // firstMissing "A\B" it tries "A\B" once and then stops, since the lengths are
                // equal.
                while (path.Length > firstMissing.Length)
                {
                    path = path.Substring(0, path.LastIndexOf('\\'));
                    using (RegistryKey parent = hive.OpenSubKey(path))
                    {
                        // The climb stops at a parent that is already gone or still holds subkeys
                        // or values, from another tracked key or from the code under test.
                        if (parent == null || parent.SubKeyCount > 0 || parent.ValueCount > 0)
                        {
                            break;
                        }
                    }
                    hive.DeleteSubKey(path, false);
                }
            }
        }

        [Fact]
        public void AccessDatabaseEngine_ReportsTheInstalledVersion()
        {
            // Expects no engine before any key is written, so a registry that already has the
            // engine installed makes this assert fail.
            Assert.Equal(AccessDatabaseEngineVersionEnum.None, AccessDatabaseEngine.GetDatabaseEngineRuntimeVersion());
            SetValue(Registry.LocalMachine, @"SOFTWARE\Microsoft\Office\16.0\Access Connectivity Engine\InstallRoot", "Path", @"C:\Office16\");
            Assert.Equal(AccessDatabaseEngineVersionEnum.v2016, AccessDatabaseEngine.GetDatabaseEngineRuntimeVersion());
            SetValue(Registry.LocalMachine, @"SOFTWARE\Microsoft\Office\14.0\Access Connectivity Engine\InstallRoot", "Path", @"C:\Office14\");
            // With both the 16.0 and the 14.0 keys present the expected answer is v2010, so the
            // 14.0 key takes precedence.
            Assert.Equal(AccessDatabaseEngineVersionEnum.v2010, AccessDatabaseEngine.GetDatabaseEngineRuntimeVersion());
        }

        [Fact]
        public void AccessDatabaseEngine_ReportsTheDriverBitness()
        {
            Assert.Equal(AccessDatabaseEngineEnum.None, AccessDatabaseEngine.GetDatabaseEngineRuntime());
            SetValue(Registry.LocalMachine, @"SOFTWARE\ODBC\ODBCINST.INI\Microsoft Access Driver (*.mdb, *.accdb)", "APILevel", "1");
            // Mono has one registry view, so the 32 and 64-bit lookups both find the driver.
            Assert.Equal(AccessDatabaseEngineEnum.Both, AccessDatabaseEngine.GetDatabaseEngineRuntime());
        }

        [Fact]
        public void FileInstallationsManager_FindsRegisteredPrograms()
        {
            // string.Empty as the value name writes the key's default value, which GetPathForExe
            // is expected to return.
            SetValue(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\PrivaraTest.exe", string.Empty, "/opt/privara/PrivaraTest.exe");
            SetValue(Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\Uninstall\PrivaraTestApp", "DisplayName", "Privara Test App");
            SetValue(Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\Uninstall\PrivaraTestApp", "InstallLocation", "/opt/privara");

            Assert.Equal("/opt/privara/PrivaraTest.exe", FileInstallationsManager.GetPathForExe("PrivaraTest.exe"));
            // A lower-case query still finds the display name written with capitals, so the match
            // ignores case; an unknown name gives null.
            Assert.Equal("/opt/privara", FileInstallationsManager.FindByDisplayName("privara test app"));
            Assert.Null(FileInstallationsManager.FindByDisplayName("Privara Missing App"));
        }

        [Fact]
        public void RegistryKeyHandler_PrintsTheProgramRegisteredForMdzip()
        {
            // A null name sets the default value: the extension key names a class key whose
            // shell\open\command holds the command line.
            SetValue(Registry.ClassesRoot, ".mdzip", null, "PrivaraTest.mdzip");
            SetValue(Registry.ClassesRoot, @"PrivaraTest.mdzip\shell\open\command", null, "\"/opt/privara/open\" \"%1\"");

            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Main prints its result, so console output is captured here and restored in the
            // finally for the rest of the run.
            Console.SetOut(output);
            try
            {
                RegistryKeyHandler.Main();
            }
            finally
            {
                Console.SetOut(console);
            }

            // The command line must appear exactly as stored, quotes included.
            Assert.Contains(".mdzip es: \"/opt/privara/open\" \"%1\"", output.ToString());
        }

        [Fact]
        public void PDFWordWarningMessages_SwitchesWordsPrompts()
        {
            // Only Track here: PDFWordWarningMessages creates these keys itself, and Track records
            // beforehand what was missing so Dispose can remove it.
            Track(Registry.CurrentUser, @"Software\Microsoft\Office\16.0\Word\Options");

            // Each switch is read back through its getter right after it is set, so both
            // directions of both prompts are checked.
            PDFWordWarningMessages.DisablePdfWarning();
            Assert.False(PDFWordWarningMessages.GetPdfWarningEnabled());
            PDFWordWarningMessages.EnablePdfWarning();
            Assert.True(PDFWordWarningMessages.GetPdfWarningEnabled());

            PDFWordWarningMessages.EnableConfirmFileConversion();
            Assert.True(PDFWordWarningMessages.GetConfirmFileConversionValueNameEnabled());
            PDFWordWarningMessages.DisableConfirmFileConversion();
            Assert.False(PDFWordWarningMessages.GetConfirmFileConversionValueNameEnabled());
        }

        [Fact]
        public void OfficeRegistryKeysChecker_FindsOfficeWordAndItsAddins()
        {
            string runtime, errorMessage;
            // The newest Outlook key has no Bitness: the next version's value is taken.
            Track(Registry.LocalMachine, @"Software\Microsoft\Office\16.0\Outlook");
            // Creates the 16.0 Outlook key without any values; Dispose() closes the returned
            // handle at once.
            Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Office\16.0\Outlook").Dispose();
            SetValue(Registry.LocalMachine, @"Software\Microsoft\Office\15.0\Outlook", "Bitness", "x64");
            SetValue(Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\App Paths\Winword.exe", "Path", @"C:\Office\");
            SetValue(Registry.LocalMachine, @"Software\Microsoft\Office\Word\Addins\WordConnectorCOMAddIn", "FriendlyName", "WordConnectorCOMAddIn");
            // The plugin add-in key is written under CurrentUser while the COM add-in key is under
            // LocalMachine, so the checker must look in both hives.
            SetValue(Registry.CurrentUser, @"Software\Microsoft\Office\Word\Addins\Engineering.Studio.WordAddinx86", "FriendlyName", "Word add-in");

            // GetOfficeRuntimeVersion has to skip the empty 16.0 key and take "x64" from 15.0.
            Assert.True(OfficeRegistryKeysChecker.GetOfficeRuntimeVersion(out runtime, out errorMessage));
            Assert.Equal("x64", runtime);
            Assert.True(OfficeRegistryKeysChecker.WordOfficeIsInstalled(out string path, out errorMessage));
            Assert.Equal(@"C:\Office\", path);
            Assert.True(OfficeRegistryKeysChecker.WordCOMConnectorComAddinIsInstalled(out errorMessage));
            Assert.True(OfficeRegistryKeysChecker.WordPluginAddinIsInstalled(out errorMessage));
        }

        [Fact]
        public void OfficeRegistryKeysChecker_KeepsWordsTrustedLocations()
        {
            string errorMessage;
            Track(Registry.CurrentUser, @"Software\Microsoft\Office\16.0\Word\Security\Trusted Locations");

            Assert.True(OfficeRegistryKeysChecker.SetAllowNetworkLocations(true, out errorMessage));
            Assert.True(OfficeRegistryKeysChecker.AllowNetworkLocationsAreEnabled());
            Assert.True(OfficeRegistryKeysChecker.AddNewTrustedPath(@"\\server\share", out errorMessage), errorMessage);
            // The added network path comes back as the only trusted path and is gone after
            // DeleteTrustedPath; errorMessage is passed as the assert message so a failure shows
            // the reason.
            Assert.Equal(new[] { @"\\server\share" }, OfficeRegistryKeysChecker.GetMSOWordTrustedPaths());
            Assert.True(OfficeRegistryKeysChecker.DeleteTrustedPath(@"\\server\share", out errorMessage), errorMessage);
            Assert.Empty(OfficeRegistryKeysChecker.GetMSOWordTrustedPaths());
        }
    }
}
