using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Properties;
namespace Core
{
    /// <summary>
    /// Reads and writes Office and Word registry settings. Failures are reported through
    /// errorMessage and never thrown to the caller.
    /// </summary>
    public sealed class OfficeRegistryKeysChecker
    {
        const string HKLM = "HKEY_LOCAL_MACHINE";

        const string HKCU = "HKEY_CURRENT_USER";

        private const string RuntimeRegistryKey = "Bitness";

        private static readonly string[] registryX64Paths = new[]
            {
                @"Software\Microsoft\Office\16.0\Outlook\",
                @"Software\Microsoft\Office\15.0\Outlook\",
                @"Software\Microsoft\Office\14.0\Outlook\"
            };

        private static readonly string[] registryX86Paths = new[]
            {
                @"Software\Wow6432Node\Microsoft\Office\16.0\Outlook\",
                @"Software\Wow6432Node\Microsoft\Office\15.0\Outlook\",
                @"Software\Wow6432Node\Microsoft\Office\14.0\Outlook\"
            };

        #region Public Method


        /// <summary>
        /// Determine the current Office runtime version from the Microsoft Windows registry.
        /// </summary>
        /// <param name="runtime">Office runtime version currently installed.
        /// null if the Office runtime version cannot be determined. </param>
        /// <param name="errorMessage">An error message indicating why the Office runtime version was not determined.</param>
        /// <returns>
        ///     <c>true</c> if the Office runtime version was determined; <c>false</c> otherwise. If <c>false</c>, check the error message.
        /// </returns>
        public static bool GetOfficeRuntimeVersion (out string runtime, out string errorMessage)
        {
            bool ret = false;
            runtime = null;
            errorMessage = null;

            // All HKLM paths are tried before any HKCU path. Within each hive, newer Office
            // versions come first and native paths come before Wow6432Node paths.
            List<string> paths = new List<string>();
            paths.AddRange(registryX64Paths);
            paths.AddRange(registryX86Paths);

            foreach (string path in paths)
            {
                // errorMessage is overwritten on each try, so after a total failure it holds only
                // the last attempt's message.
                string _runtime = GetRegistryValue<string>(HKLM, path, RuntimeRegistryKey, out errorMessage);
                if (_runtime != null)
                {
                    runtime = _runtime;
                    ret = true;
                    errorMessage = null;
                    break;
                }
            }

            if (ret == false)
            {
                foreach (string path in paths)
                {
                    string _runtime = GetRegistryValue<string>(HKCU, path, RuntimeRegistryKey, out errorMessage);
                    if (_runtime != null)
                    {
                        runtime = _runtime;
                        ret = true;
                        errorMessage = null;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Determines whether MS Office Word is installed by checking registry entries
        /// </summary>
        /// <param name="foundInstallationPath"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public static bool WordOfficeIsInstalled(out string foundInstallationPath, out string errorMessage)
        {
            bool ret = false;
            // HKLM is checked first. HKCU is read only when HKLM returns null or whitespace.
            foundInstallationPath = GetRegistryValue<string>(HKLM, @"Software\Microsoft\Windows\CurrentVersion\App Paths\Winword.exe", "Path", out errorMessage);
            if (!String.IsNullOrWhiteSpace(foundInstallationPath))
            {
                ret = true;
            }
          
            if (!ret)
            {
                foundInstallationPath = GetRegistryValue<string>(HKCU, @"Software\Microsoft\Windows\CurrentVersion\App Paths\Winword.exe", "Path", out errorMessage);
                if (!String.IsNullOrWhiteSpace(foundInstallationPath))
                {
                    ret = true;
                }
            }

            return ret;
        }
        /// <summary>
        /// Check if the Word Connector COM addin is installed.
        /// </summary>
        /// <param name ="errorMessage">An error message indicating why the word connector com was not checked.</param>
        /// <returns>
        ///     <c>true</c> if the Word Connector COM addin ss installed; <c>false</c> otherwise. If <c>false</c>, check the error message.
        /// </returns>
        public static bool WordCOMConnectorComAddinIsInstalled(out string errorMessage)
        {
            bool ret = false;

            string displayNameWord = GetRegistryValue<string>(HKLM, @"Software\Microsoft\Office\Word\Addins\WordConnectorCOMAddIn\", "FriendlyName", out errorMessage);

            if (!String.IsNullOrWhiteSpace(displayNameWord))
            {
                // Only an exact, case-sensitive FriendlyName of "WordConnectorCOMAddIn" counts as
                // installed.
                ret = string.Compare(displayNameWord, "WordConnectorCOMAddIn") == 0;
            }
          
            
            if (!ret)
            {
                displayNameWord = GetRegistryValue<string>(HKCU, @"Software\Microsoft\Office\Word\Addins\WordConnectorCOMAddIn\", "FriendlyName", out errorMessage);
                if (!String.IsNullOrWhiteSpace(displayNameWord))
                {
                    ret = string.Compare(displayNameWord, "WordConnectorCOMAddIn") == 0;
                }
            }


            return ret;
        }

        /// <summary>
        /// Checks if the user has plugin enabled
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public static bool WordPluginAddinIsInstalled(out string errorMessage)
        {
            bool ret = false;

            string path = @"Software\Microsoft\Office\Word\Addins\Engineering.Studio.WordAddin";
            string x64Path = @"Software\Microsoft\Office\Word\Addins\Engineering.Studio.WordAddinx64";
            string x86Path = @"Software\Microsoft\Office\Word\Addins\Engineering.Studio.WordAddinx86";

            // In each hive the generic key is tried first, then the x64 key, then the x86 key. Any
            // one non-blank FriendlyName counts as installed.
            if (String.IsNullOrWhiteSpace(GetRegistryValue<string>(HKCU, path, "FriendlyName", out errorMessage)))
            {
                if (String.IsNullOrWhiteSpace(GetRegistryValue<string>(HKCU, x64Path, "FriendlyName", out errorMessage)))
                {
                    if (!String.IsNullOrWhiteSpace(GetRegistryValue<string>(HKCU, x86Path, "FriendlyName", out errorMessage)))
                        ret = true;
                }
                else
                    ret = true;
            }
            else
                ret = true;


            if (!ret)
            {
                if (String.IsNullOrWhiteSpace(GetRegistryValue<string>(HKLM, path, "FriendlyName", out errorMessage)))
                {
                    if (String.IsNullOrWhiteSpace(GetRegistryValue<string>(HKLM, x64Path, "FriendlyName", out errorMessage)))
                    {
                        if (!String.IsNullOrWhiteSpace(GetRegistryValue<string>(HKLM, x86Path, "FriendlyName", out errorMessage)))
                            ret = true;
                    }
                    else
                        ret = true;
                }
                else
                    ret = true;
            }

            return ret;
        }

        #endregion Public Methods

        #region Privates

        /// <summary>
        /// Sets the AllowNetworkLocations value in the trusted locations registry sub key
        /// </summary>
        /// <param name="allowNetworkLocations">Flag to set the correct value of network location registry sub key</param>
        /// <param name="errorMessage">Will return an error message if something unexpected occurs when updating the registry value</param>
        public static bool SetAllowNetworkLocations(bool allowNetworkLocations,out string errorMessage)
        {
            bool ret = false;
            errorMessage = null;
            // The Trusted Locations key is opened writable, and it is created if it is missing.
            RegistryKey regKey =GetOrCreateTrustedLocationsSubKey(Registry.CurrentUser);
            if(regKey != null)
            {
                try
                {
                    // Stored as a DWORD, 1 or 0.
                    regKey.SetValue("AllowNetworkLocations", allowNetworkLocations ? 1 : 0, RegistryValueKind.DWord);
                    regKey.Close();
                    ret = true;
                }
                catch(Exception ex)
                {
                    errorMessage = ex.Message;
                    ret = false;
                }
            }
            return ret;
        }
            
        /// <summary>
        /// This method verifies if the Network APTs have been enabled.
        /// </summary>
        /// <returns>True if the Network APTs are enabled</returns>
        public static bool AllowNetworkLocationsAreEnabled()
        {
            bool ret = false;

            RegistryKey regKey = GetOrCreateTrustedLocationsSubKey(Registry.CurrentUser);
            if(regKey != null)
            {
                string[] ValueNames = regKey.GetValueNames();
                // A missing value counts as disabled. Any nonzero number counts as enabled.
                ret = ValueNames != null &&  ValueNames.Contains("AllowNetworkLocations") && Convert.ToBoolean(regKey.GetValue("AllowNetworkLocations"));
            }

            return ret;
        }
        /// <summary>
        /// Creates the relevant registry sub key if it doesn't exist
        /// </summary>
        /// <param name="baseKey"></param>
        /// <returns>A registry key for acces</returns>
        private static RegistryKey GetOrCreateTrustedLocationsSubKey(RegistryKey baseKey)
        {
            if(baseKey == null)
            {
                baseKey = Registry.CurrentUser;
            }
            // Only the Office 16.0 Word path is used. Reading this key can still create it.
            RegistryKey trustedLocationsSubKey = baseKey.OpenSubKey(@"Software\Microsoft\Office\16.0\Word\Security\Trusted Locations", true);
            if(trustedLocationsSubKey== null)
            {
                trustedLocationsSubKey = baseKey.CreateSubKey(@"Software\Microsoft\Office\16.0\Word\Security\Trusted Locations", true);
                trustedLocationsSubKey?.Flush();
            }
            return trustedLocationsSubKey;
        }
        /// <summary>
        /// Gets the trusted paths configured inside Microsoft Word
        /// </summary>
        /// <returns>A List of strings of the paths</returns>
        public static List<string> GetMSOWordTrustedPaths()
        {
            List<string> pathsList = null;
            RegistryKey regKey = GetOrCreateTrustedLocationsSubKey(Registry.CurrentUser);
            if(regKey != null)
            {
                pathsList = new List<string>();
                string[] subKeys = regKey.GetSubKeyNames();
                if(subKeys != null && subKeys.Count() > 0)
                {
                    string sPath = null;
                    foreach(string subKeyName in subKeys)
                    {
                        // Only subkeys with a non-blank Path are listed, so the count can be lower
                        // than the number of subkeys.
                        sPath = regKey.OpenSubKey(subKeyName)?.GetValue("Path")?.ToString();
                        if (!String.IsNullOrWhiteSpace(sPath))
                        {
                            pathsList.Add(sPath);
                        }
                    }
                }
            }
            return pathsList;
        }
        /// <summary>
        /// Allows to add trusted locations by path
        /// </summary>
        /// <param name="path">A string with the path to add as a trusted network location</param>
        /// <param name="errorMessage">Will return an error message if something unexpected occurs</param>
        /// <returns>True if the path can be added with no errors. Otherwhise false</returns>
        public static bool AddNewTrustedPath(string path,out string errorMessage)
        {
            errorMessage = null;
            bool ret = false;
            if (!string.IsNullOrWhiteSpace(path))
            {
                // The new subkey is named "Location{n}", where n is the current number of paths.
                // Example: with 3 paths it is "Location3". If that name already exists,
                // CreateSubKey opens it and its Path is overwritten.
                int count = GetMSOWordTrustedPaths().Count;
                RegistryKey regKey = GetOrCreateTrustedLocationsSubKey(Registry.CurrentUser);
                if(regKey != null)
                {
                    try
                    {
                        RegistryKey subKey = regKey.CreateSubKey($"Location{count}", true);
                        if(subKey != null)
                        {
                            subKey.SetValue("AllowSubfolders", 1, RegistryValueKind.DWord);
                            subKey.SetValue("Description", count.ToString(), RegistryValueKind.ExpandString);
                            subKey.SetValue("Path", path, RegistryValueKind.ExpandString);
                            subKey.Close();
                        }
                        else
                        {
                            errorMessage = "The path: " + path + " could not be added as Trusted Network path.";
                            ret = false;
                        }
                        regKey.Close();
                        // Success is judged by recounting. The count must grow, so overwriting an
                        // existing location reports failure.
                        ret = count < GetMSOWordTrustedPaths().Count;
                        if (!ret)
                        {
                            errorMessage = "The path: " + path + " could not be added as Trusted Network path.";
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        ret = false;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Deletes the specified trusted path if it exists.
        /// </summary>
        /// <param name="path">The path to remove from the list</param>
        /// <param name="errorMessage">Will return an error message if the path cannot be removed</param>
        /// <returns>True if the path could be delted, otherwhise false.</returns>
        public static bool DeleteTrustedPath(string path, out string errorMessage)
        {
            errorMessage = null;
            RegistryKey regKey = GetOrCreateTrustedLocationsSubKey(Registry.CurrentUser);
            bool ret = false;
            if(regKey != null)
            {
                string[] subKeys = regKey.GetSubKeyNames();
                // The subkey count taken before deleting is the baseline for deciding success.
                int coutBefore = ((subKeys != null) ? subKeys.Count() : 0);
                if(coutBefore > 0)
                {
                    string sPath = null;
                    RegistryKey locationKey = null;
                    string keyname = null;
                    foreach(string subKeyName in subKeys)
                    {
                        locationKey = regKey.OpenSubKey(subKeyName);
                        sPath = locationKey?.GetValue("Path")?.ToString();

                        // This is the registry sub key storing the path
                        if (!String.IsNullOrWhiteSpace(sPath) && string.Compare(sPath,path) == 0)
                        {
                            // The subkey's own name, "Location3" for example.
                            keyname = subKeyName;
                            locationKey.Close();
                            break;
                        }
                        locationKey.Close();
                    }
                    if (!string.IsNullOrWhiteSpace(keyname))
                    {
                        regKey.DeleteSubKey(keyname);
                        
                    }
                    ret = regKey.GetSubKeyNames().Count() < coutBefore;
                    if (ret)
                    {
                        regKey.Close();
                    }
                    else
                    {
                        errorMessage = "The path could not be removed from trusted paths";
                    }
                 }
                
            }
             return ret;
        }

        /// <summary>
        /// Get a registry value from an open subkey or from the 64bit view of HKLM
        /// </summary>
        /// <typeparam name="T">The type of the registry value</typeparam>
        /// <param name="hklmOrUser">Identifies the sub tree to search in</param>
        /// <param name="registryPath">The path to the subkey by using "Microsoft\..." (And above you the HKLM-key 'Software' or 'HKLM\Software\Wow6432Node' for 32bit)</param>
        /// <param name="valueName">The name of the registry value</param>
        /// <param name="errorMessage">Will return an error message if something happens during the access</param>
        /// <returns>The registry value as object. You have to cast it to the typed version yourself using T.</returns>
        private static T GetRegistryValue<T>(string hklmOrUser, string registryPath, string valueName, out string errorMessage)
        {
            // Returns default when nothing is found. The cast at the end needs T to match the
            // stored type, string in every use here.
            errorMessage = null;
            object registryValue = null;

            try
            {
                // Example: "HKEY_LOCAL_MACHINE" joined with "Software\X\" splits into at least
                // three parts. With two or fewer parts the lookup is skipped.
                string[] registryParts = Path.Combine(hklmOrUser, registryPath).Split('\\');

                if (registryParts.Length <= 2)
                {
                    errorMessage = Resources.MSOWordInstallationPathCouldNotBeFound;
                }
                else
                {
                    RegistryKey baseKey = (String.Compare(registryParts[0], HKLM) == 0)
                            ? Registry.LocalMachine
                            : Registry.CurrentUser;

                    using (RegistryKey mainSubKey = baseKey.OpenSubKey(registryPath))
                    {
                        if (mainSubKey != null)
                        {
                            registryValue = mainSubKey.GetValue(valueName);
                        }
                        else
                        {
                            // fall back to the 64 bit view of HKLM
                            using (RegistryKey view64Key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                            {
                                using (RegistryKey redirectedSubKey = view64Key.OpenSubKey(registryPath))
                                {
                                    if (redirectedSubKey != null)
                                    {
                                        registryValue = redirectedSubKey.GetValue(valueName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                registryValue = null;
                errorMessage = Resources.MSOWordInstallationPathCouldNotBeFound;
            }

            return (T)registryValue;
        }

        #endregion Privates
    }
}
