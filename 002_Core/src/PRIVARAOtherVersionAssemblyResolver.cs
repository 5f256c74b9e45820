using System;
using System.Linq;
using System.Reflection;
using System.IO;

namespace Core
{
    internal static class PRIVARAOtherVersionAssemblyResolver
    {
        const string LibFolderName = "lib";
        const string FileFullNameFormat = "{0}.{1}";
        const string DllFileExtension = "dll";
        const string ExeFileExtension = "exe";
        const string VersionPrefix = "Version=";
        const string LocalAssemblyPath = @"\local\assembly\";

        internal static Assembly ResolvePRIVARAOtherVersionAssembly(object sender, ResolveEventArgs args)
        {
            Assembly returnValue = null;
            string simpleName = null;
            string version = null;
            if (string.IsNullOrWhiteSpace(args?.Name) == false)
            {
                string[] parts = args.Name.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
                if (parts != null && parts.Length > PRIVARAOtherVersionAssemblyResolver.SignPecialCharacterPosition)
                {
                    simpleName = parts[PRIVARAOtherVersionAssemblyResolver.SimpleAssemblyNamePosition].Trim();
                    if (string.IsNullOrWhiteSpace(simpleName) == false)
                    {
                        string fullPath = Assembly.GetExecutingAssembly().Location;
                        string basePath = Path.Combine(Path.GetDirectoryName(fullPath), PRIVARAOtherVersionAssemblyResolver.LibFolderName, simpleName);
                        if (Directory.Exists(basePath) && string.IsNullOrWhiteSpace(version = parts.FirstOrDefault(s => s.Trim().StartsWith(PRIVARAOtherVersionAssemblyResolver.VersionPrefix))?.Trim()?.Substring(PRIVARAOtherVersionAssemblyResolver.VersionPrefix.Length)) == false)
                        {
                            basePath = Path.Combine(basePath, version);

                            if (Directory.Exists(basePath))
                            {
                                string assemblyFile = Path.Combine(basePath, string.Format(PRIVARAOtherVersionAssemblyResolver.FileFullNameFormat, simpleName, PRIVARAOtherVersionAssemblyResolver.DllFileExtension));
                                string executableFilePath = Path.Combine(basePath, string.Format(PRIVARAOtherVersionAssemblyResolver.FileFullNameFormat, simpleName, PRIVARAOtherVersionAssemblyResolver.ExeFileExtension));

                                returnValue = TryLoadAssembly(assemblyFile, executableFilePath);
                            }
                        }

                        if (returnValue == null)
                        {
                            if (Assembly.GetEntryAssembly() == null && string.IsNullOrWhiteSpace(fullPath) == false && fullPath.ToLowerInvariant().Contains(PRIVARAOtherVersionAssemblyResolver.LocalAssemblyPath))
                            {
                                bool showLog = false;
#if DEBUG
                                showLog = true;
#endif
                                if (showLog && simpleName.Contains("RestSharp"))
                                {
                                    Core.Logging.CoreLog.GetInstance().WriteEntry("Looking up RestSharp in the installation folder");
                                }
                                //app executing from another location, assume it is xcopy
                                string originalPath = Path.GetDirectoryName(new Uri(Assembly.GetAssembly(typeof(PRIVARAOtherVersionAssemblyResolver)).CodeBase).LocalPath);
#if DEBUG
                                if (showLog && simpleName.Contains("RestSharp"))
                                {
                                    Core.Logging.CoreLog.GetInstance().WriteEntry($"originalPath: {originalPath}. Exists: {Directory.Exists(originalPath)}");
                                }
#endif
                                if (Directory.Exists(originalPath))
                                {
                                    string libPath = Path.Combine(originalPath, PRIVARAOtherVersionAssemblyResolver.LibFolderName, simpleName);
#if DEBUG
                                    if (showLog && simpleName.Contains("RestSharp"))
                                    {
                                        Core.Logging.CoreLog.GetInstance().WriteEntry($"libPath: {libPath}. Exists: {Directory.Exists(libPath)}");
                                    }
#endif
                                    if (Directory.Exists(libPath))
                                    {
                                        version = parts.FirstOrDefault(s => s.Trim().StartsWith(PRIVARAOtherVersionAssemblyResolver.VersionPrefix))?.Trim()?.Substring(PRIVARAOtherVersionAssemblyResolver.VersionPrefix.Length);
                                        if (string.IsNullOrWhiteSpace(version) == false)
                                        {
                                            libPath = Path.Combine(libPath, version);
#if DEBUG
                                            if (showLog && simpleName.Contains("RestSharp"))
                                            {
                                                Core.Logging.CoreLog.GetInstance().WriteEntry($"libPath: {libPath}. Exists: {Directory.Exists(libPath)}");
                                            }
#endif
                                            if (Directory.Exists(libPath))
                                            {
                                                string assemblyFile = Path.Combine(libPath, string.Format(PRIVARAOtherVersionAssemblyResolver.FileFullNameFormat, simpleName, PRIVARAOtherVersionAssemblyResolver.DllFileExtension));
                                                string executableFilePath = Path.Combine(libPath, string.Format(PRIVARAOtherVersionAssemblyResolver.FileFullNameFormat, simpleName, PRIVARAOtherVersionAssemblyResolver.ExeFileExtension));

                                                returnValue = TryLoadAssembly(assemblyFile, executableFilePath);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return returnValue;
        }

        internal static Assembly TryLoadAssembly(string assemblyPath, string secondaryAssemblyPath)
        {
            bool assemblyExists = false;
            Assembly returnValue = null;
            if (File.Exists(assemblyPath))
            {
                assemblyExists = true;
            }
            else if (string.IsNullOrWhiteSpace(secondaryAssemblyPath) == false)
            {
                assemblyPath = secondaryAssemblyPath;
                if (File.Exists(assemblyPath))
                {
                    assemblyExists = true;
                }
            }

            if (assemblyExists == true)
            {
                try
                {
                    returnValue = Assembly.LoadFrom(assemblyPath);
                }
                catch (Exception ex)
                {
                    Core.Logging.CoreLog.GetInstance().WriteException(ex);
                    returnValue = null;
                }
            }

            return returnValue;
        }

        readonly static string[] Separators = { "," };
        const int SimpleAssemblyNamePosition = 0;
        const int SignPecialCharacterPosition = 1;
    }
}
