// Stand-in for the licence library's LicenseInfo, written from its callers in this tree
// (004_PrivaraWindows LicenseSelectionWindow, LicenseBorrowingWindow, and the licence settings
// file): where the licences come from. ToString gives the licence source handed to
// FeatureManager.SetLicenseSource.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Privara.Licensing
{
    public class LicenseInfo
    {
        public bool UseFile { get; set; }
        public bool UseServer { get; set; }
        public bool ServersAsCluster { get; set; }
        public string LicenseFolderPath { get; set; }
        public string ServerName { get; set; }
        public string Port { get; set; }
        /// <summary>Comma list of further servers, each a name or port@name.</summary>
        public string AdditionalServers { get; set; }
        public string FlexLmTimeout { get; set; }

        /// <summary>
        /// port@server for the server and each additional server (a name without a port takes
        /// Port), joined by ',' for a three-server cluster and by ';' for a list of servers; then
        /// the licence folder when files are used. Parts are joined by ';'.
        /// </summary>
        public override string ToString()
        {
            var sources = new List<string>();
            if (UseServer && !string.IsNullOrWhiteSpace(ServerName))
            {
                var servers = new List<string> { ServerName.Trim() };
                if (!string.IsNullOrWhiteSpace(AdditionalServers))
                {
                    servers.AddRange(AdditionalServers.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0));
                }
                sources.Add(string.Join(ServersAsCluster ? "," : ";", servers.Select(s => s.Contains("@") ? s : Port + "@" + s)));
            }
            if (UseFile && !string.IsNullOrWhiteSpace(LicenseFolderPath))
            {
                sources.Add(LicenseFolderPath);
            }
            return string.Join(";", sources);
        }
    }
}
