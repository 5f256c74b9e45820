// Stand-in for the licence library's FeatureManager and its licence server, written from the
// callers in this tree (004_PrivaraWindows licensing windows). It always refuses: it reaches no
// licence server, grants and borrows no licence, and a borrow fails with a server-connection
// error code. It keeps the licence source it is given and reads the machine's own identifiers.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Privara.Licensing
{
    public class FeatureManager : IDisposable
    {
        private static string licenseSource = string.Empty;

        public static readonly FeatureManager Global = new FeatureManager();

        public static FeatureManager CreateNew()
        {
            return new FeatureManager();
        }

        public static void SetLicenseSource(string source)
        {
            licenseSource = source ?? string.Empty;
        }

        public static string GetLicenseSource()
        {
            return licenseSource;
        }

        /// <summary>
        /// Asks the licence server to borrow the licences until borrowEnd (dd-MMM-yyyy) and returns
        /// its error code, 0 on success. No licence server is reached, so it is always a
        /// server-connection error.
        /// </summary>
        public int StartBorrowing(string borrowEnd)
        {
            return FlexErrorCodes.CannotConnectToServer;
        }

        public string GetHostId()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// The serial number of the system volume, or an empty string where Windows does not answer.
        /// </summary>
        public string GetDiskSerialNumber()
        {
            try
            {
                if (GetVolumeInformation(Path.GetPathRoot(Environment.SystemDirectory), null, 0, out uint serial, out _, out _, null, 0))
                {
                    return serial.ToString("X8");
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException || ex is ArgumentException)
            {
            }
            return string.Empty;
        }

        public string GetApplicationVersion()
        {
            var entry = Assembly.GetEntryAssembly();
            return entry != null ? entry.GetName().Version.ToString() : string.Empty;
        }

        public void Dispose()
        {
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize, out uint volumeSerialNumber, out uint maximumComponentLength, out uint fileSystemFlags, StringBuilder fileSystemNameBuffer, int fileSystemNameSize);
    }
}
