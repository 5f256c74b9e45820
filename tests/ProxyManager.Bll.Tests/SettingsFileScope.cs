using System;
using System.IO;
using Core.Utils;
using Privara.Settings;

namespace ProxyManager.Bll.Tests
{
    /// <summary>
    /// BaseXmlConfigurationFile keeps its files in one machine-wide folder that a test cannot move,
    /// so this puts back on Dispose what the named file held before (or deletes it).
    /// </summary>
    internal sealed class SettingsFileScope : IDisposable
    {
        private readonly string path;
        private readonly byte[] previousContent;

        internal SettingsFileScope(string name)
        {
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppNameUtils.GetCompanyNameFromAssembly(typeof(BaseXmlConfigurationFile).Assembly), name + ".xml");
            previousContent = File.Exists(path) ? File.ReadAllBytes(path) : null;
            if (previousContent != null)
            {
                File.Delete(path);
            }
        }

        public void Dispose()
        {
            if (previousContent != null)
            {
                File.WriteAllBytes(path, previousContent);
            }
            else if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
