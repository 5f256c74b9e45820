using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Mail;
using Core.NewtonsoftSerialization;
using Newtonsoft.Json;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Core
{
    public static class ServerCentificateValidation
    {
        internal static readonly object Locker = new object();

        internal const string TrustedCertificateUrisFileName = "tcu.sys";

        internal const string CompanyName = "Contoso Labs";

        internal static System.IO.FileSystemWatcher FileSystemWatcher = null;

        internal static bool IsReadingFile = false;

        internal static readonly string TrustedCertificateUrisFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ServerCentificateValidation.CompanyName);

        internal static readonly string TrustedCertificateUrisFullPath = System.IO.Path.Combine(ServerCentificateValidation.TrustedCertificateUrisFolder, ServerCentificateValidation.TrustedCertificateUrisFileName);

        internal static System.Collections.ObjectModel.ReadOnlyDictionary<string, string> TrustedCertificateUrisInFile;

        internal static System.Collections.Generic.HashSet<string> TrustedCertificateUrisInSession = new HashSet<string>();

        static ServerCentificateValidation()
        {
            ReadTrustedUrisFromFile(true);
            SubscribeToChangesInTrustedUrisFile();
        }

        #region IDesposable and FileMonitoring

        private static void SubscribeToChangesInTrustedUrisFile()
        {
            if (FileSystemWatcher == null)
            {
                lock (Locker)
                {
                    if (FileSystemWatcher == null)
                    {
                        FileSystemWatcher = new System.IO.FileSystemWatcher(TrustedCertificateUrisFolder)
                        {
                            NotifyFilter =
                                System.IO.NotifyFilters.FileName
                                | System.IO.NotifyFilters.DirectoryName
                                | System.IO.NotifyFilters.Attributes
                                | System.IO.NotifyFilters.Size
                                | System.IO.NotifyFilters.LastWrite
                                | System.IO.NotifyFilters.LastAccess
                                | System.IO.NotifyFilters.CreationTime
                                | System.IO.NotifyFilters.Security,
                            Filter = TrustedCertificateUrisFileName,
                            IncludeSubdirectories = false,
                            EnableRaisingEvents = true
                        };

                        FileSystemWatcher.Changed += TrustedCertificateUrisFile_Changed;
                        FileSystemWatcher.Created += TrustedCertificateUrisFile_Changed;
                        FileSystemWatcher.Deleted += TrustedCertificateUrisFile_Changed;
                        FileSystemWatcher.Renamed += TrustedCertificateUrisFile_OnRenamed;
                        FileSystemWatcher.Error += TrustedCertificateUrisFile_OnError;
                    }
                }
            }
        }

        private static void UnSubscribeToChangesInTrustedUrisFile()
        {
            if (FileSystemWatcher != null)
            {
                lock (Locker)
                {
                    if (FileSystemWatcher != null)
                    {
                        FileSystemWatcher.Changed -= TrustedCertificateUrisFile_Changed;
                        FileSystemWatcher.Created -= TrustedCertificateUrisFile_Changed;
                        FileSystemWatcher.Deleted -= TrustedCertificateUrisFile_Changed;
                        FileSystemWatcher.Renamed -= TrustedCertificateUrisFile_OnRenamed;
                        FileSystemWatcher.Error -= TrustedCertificateUrisFile_OnError;

                        FileSystemWatcher.Dispose();
                        FileSystemWatcher = null;
                    }
                }
            }
        }

        private static void TrustedCertificateUrisFile_OnError(object sender, System.IO.ErrorEventArgs e)
        {
            ReadTrustedUrisFromFile(true);
        }

        private static void TrustedCertificateUrisFile_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            if (e.ChangeType == System.IO.WatcherChangeTypes.Changed)
            {
                ReadTrustedUrisFromFile(false);
            }
            else if (e.ChangeType == System.IO.WatcherChangeTypes.Created)
            {
                UnSubscribeToChangesInTrustedUrisFile();
                ReadTrustedUrisFromFile(false);
                SubscribeToChangesInTrustedUrisFile();
            }
            else if (e.ChangeType == System.IO.WatcherChangeTypes.Deleted)
            {
                UnSubscribeToChangesInTrustedUrisFile();
                ReadTrustedUrisFromFile(true);
                SubscribeToChangesInTrustedUrisFile();
            }
        }

        private static void TrustedCertificateUrisFile_OnRenamed(object sender, System.IO.RenamedEventArgs e)
        {
            UnSubscribeToChangesInTrustedUrisFile();
            ReadTrustedUrisFromFile(true);
            SubscribeToChangesInTrustedUrisFile();
        }

        #endregion

        #region File CRUD

        private static void ReadTrustedUrisFromFile(bool ensureCreation)
        {
            try
            {
                ServerCentificateValidation.IsReadingFile = true;
                if (ensureCreation)
                {
                    EnsureCreationOfTrustedUrisFile();
                }
                ServerCentificateValidation.TrustedCertificateUrisInFile = ReadTrustedUrisFromFile_Internal();
            }
            finally
            {
                ServerCentificateValidation.IsReadingFile = false;
            }
        }

        private static void EnsureCreationOfTrustedUrisFile()
        {
            if (!System.IO.File.Exists(ServerCentificateValidation.TrustedCertificateUrisFullPath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(ServerCentificateValidation.TrustedCertificateUrisFolder);
                    System.IO.File.WriteAllText(ServerCentificateValidation.TrustedCertificateUrisFullPath, string.Empty);
                }
                catch (Exception)
                { }
            }
        }

        private static System.Collections.ObjectModel.ReadOnlyDictionary<string, string> ReadTrustedUrisFromFile_Internal()
        {
            Dictionary<string, string> dictionary;
            if (System.IO.File.Exists(ServerCentificateValidation.TrustedCertificateUrisFullPath))
            {
                try
                {
                    string[] fileUris = System.IO.File.ReadAllLines(ServerCentificateValidation.TrustedCertificateUrisFullPath);
                    if (fileUris != null && fileUris.Length > 0)
                    {
                        dictionary = new System.Collections.Generic.Dictionary<string, string>(fileUris.Length);
                        foreach(string uriString in fileUris)
                        {
                            if (!string.IsNullOrWhiteSpace(uriString))
                            {
                                string lower = uriString.ToLowerInvariant();
                                if (!dictionary.ContainsKey(lower))
                                {
                                    dictionary.Add(lower, uriString);
                                }
                            }
                        }
                    }
                    else
                    {
                        dictionary = new System.Collections.Generic.Dictionary<string, string>(0);
                    }
                }
                catch (Exception ex)
                {
                    Logging.CoreLog.GetInstance().WriteException(ex);
                    dictionary = new System.Collections.Generic.Dictionary<string, string>(0);
                }
            }
            else
            {
                dictionary = new System.Collections.Generic.Dictionary<string, string>(0);
            }

            return new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(dictionary);
        }

        public static HashSet<string> GetTrustedUrisInFile()
        {
            return new HashSet<string>(TrustedCertificateUrisInFile?.Keys);
        }

        public static bool CheckUriFormat(string newUriAsString, ref string errorMessage, ref Uri newUri)
        {
            bool isValid = true;
            newUri = null;
            if (!Uri.TryCreate(newUriAsString, UriKind.Absolute, out newUri))
            {
                isValid = false;
                errorMessage = Properties.Resources.FormatUriError;
            }

            return isValid;
        }

        public static bool AddTrustedUriToFile(string newUriAsString, ref string errorMessage)
        {
            Uri uriToAdd = null;
            return CheckUriFormat(newUriAsString, ref errorMessage, ref uriToAdd) && AddTrustedUriToFile(uriToAdd, ref errorMessage);
        }

        public static bool AddTrustedUriToFile(Uri newUri, ref string errorMessage)
        {
            bool success = false;
            if (newUri != null)
            {
                string lower = newUri.DnsSafeHost.ToLowerInvariant();
                if (!string.IsNullOrWhiteSpace(lower))
                {

                    if (!TrustedCertificateUrisInFile.ContainsKey(lower))
                    {
                        Dictionary<string, string> mutableDictionary = new Dictionary<string, string>(TrustedCertificateUrisInFile) ?? new Dictionary<string, string>(1);
                        mutableDictionary.Add(lower, lower);

                        try
                        {
                            ServerCentificateValidation.IsReadingFile = true;
                            if (PersistTrustedUrisToFile(mutableDictionary))
                            {
                                ServerCentificateValidation.TrustedCertificateUrisInFile = new ReadOnlyDictionary<string, string>(mutableDictionary);
                                success = true;
                            }
                            else
                            {
                                errorMessage = Properties.Resources.ErrorSavingUri;
                            }
                        }
                        catch (Exception)
                        {
                            ServerCentificateValidation.IsReadingFile = false;
                            ReadTrustedUrisFromFile(true);
                            errorMessage = Properties.Resources.ErrorSavingUri;
                        }
                        finally
                        {
                            ServerCentificateValidation.IsReadingFile = false;
                        }
                    }
                    else
                    {
                        errorMessage = string.Format(Properties.Resources.AlreadyUriInCollection, lower);
                    }
                }
            }

            return success;
        }

        public static void RemoveTrustedUriFromFile(Uri uriToRemove)
        {
            if (uriToRemove == null)
            {
                return;
            }

            string lower = uriToRemove.DnsSafeHost.ToLowerInvariant();
            if (!ServerCentificateValidation.TrustedCertificateUrisInFile.ContainsKey(lower))
            {
                return;
            }

            Dictionary<string, string> mutableDictionary = new Dictionary<string, string>(ServerCentificateValidation.TrustedCertificateUrisInFile) ?? new Dictionary<string, string>(1);
            mutableDictionary.Remove(lower);

            try
            {
                ServerCentificateValidation.IsReadingFile = true;
                if (PersistTrustedUrisToFile(mutableDictionary))
                {
                    ServerCentificateValidation.TrustedCertificateUrisInFile = new ReadOnlyDictionary<string, string>(mutableDictionary);
                }
            }
            catch (Exception)
            {
                ServerCentificateValidation.IsReadingFile = false;
                ReadTrustedUrisFromFile(true);
            }
            finally
            {
                ServerCentificateValidation.IsReadingFile = false;
            }
        }

        public static bool RemoveSeveralTrustedUrisFromFile(IEnumerable<Uri> uriToRemove, ref string errorMessage)
        {
            bool success = false;
            if ((uriToRemove != null) && (uriToRemove.Count() > 0))
            {
                List<string> stringListToRemove = new List<string>(uriToRemove.Count());
                foreach (Uri uri in uriToRemove)
                {
                    stringListToRemove.Add(uri.DnsSafeHost.ToLowerInvariant());
                }

                success = RemoveSeveralTrustedUrisFromFile(stringListToRemove,ref errorMessage);
            }

            return success;
        }

        public static bool RemoveSeveralTrustedUrisFromFile(IEnumerable<string> uriStringToRemove, ref string errorMessage)
        {
            bool success = false;
            if ((uriStringToRemove != null) && (uriStringToRemove.Count() > 0))
            {
                Dictionary<string, string> mutableDictionary = null;
                mutableDictionary = new Dictionary<string, string>(TrustedCertificateUrisInFile) ?? new Dictionary<string, string>(1);

                foreach (string uriStr in uriStringToRemove)
                {
                    if (ServerCentificateValidation.TrustedCertificateUrisInFile.ContainsKey(uriStr))
                    {
                        success = mutableDictionary.Remove(uriStr);
                    }
                }

                if(mutableDictionary != null)
                {
                    try
                    {
                        ServerCentificateValidation.IsReadingFile = true;
                        if (PersistTrustedUrisToFile(mutableDictionary))
                        {
                            ServerCentificateValidation.TrustedCertificateUrisInFile = new ReadOnlyDictionary<string, string>(mutableDictionary);
                            success = true;
                        }
                        else
                        {
                            success = false;
                            errorMessage = Properties.Resources.ErrorRemoveUris;
                        }
                    }
                    catch (Exception)
                    {
                        ServerCentificateValidation.IsReadingFile = false;
                        ReadTrustedUrisFromFile(true);
                        errorMessage = Properties.Resources.ErrorRemoveUris;
                    }
                    finally
                    {
                        ServerCentificateValidation.IsReadingFile = false;
                    }
                }
            }

            return success;
        }

        private static bool PersistTrustedUrisToFile(Dictionary<string, string> newUriDictionary)
        {
            bool ret = false;
            if (newUriDictionary != null)
            {
                EnsureCreationOfTrustedUrisFile();

                try
                {
                    string[] uris = newUriDictionary.Select(kvp => kvp.Key).ToArray();

                    System.IO.File.WriteAllLines(ServerCentificateValidation.TrustedCertificateUrisFullPath, uris);
                    ret = true;
                }
                catch (Exception)
                {
                }
            }

            return ret;
        }

        #endregion

        #region Session

        public static void AddTrustedUriToSession(Uri newUri)
        {
            if (newUri != null)
            {
                string lower = newUri.DnsSafeHost.ToLowerInvariant();
                if (!ServerCentificateValidation.TrustedCertificateUrisInSession.Contains(lower))
                {
                    ServerCentificateValidation.TrustedCertificateUrisInSession.Add(lower);
                }
            }
        }

        public static void RemoveTrustedUriFromSession(Uri newUri)
        {
            if (newUri != null)
            {
                string lower = newUri.DnsSafeHost.ToLowerInvariant();
                if (ServerCentificateValidation.TrustedCertificateUrisInSession.Contains(lower))
                {
                    ServerCentificateValidation.TrustedCertificateUrisInSession.Remove(lower);
                }
            }
        }

        #endregion

        public delegate bool ExternalValidationFunction(string serverRequest, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors);

        internal static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {
            return ValidateRemoteCertificateWithExternalValidation(sender, cert, chain, policyErrors);
        }

        internal static bool ValidateRemoteCertificateWithExternalValidation(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors, ExternalValidationFunction externalValidationFunction = null)
        {
            bool success = false;

            // Test de desarrollo
#if DEBUG
            string entryAssemblyPath = System.Reflection.Assembly.GetEntryAssembly()?.Location;
            if (!string.IsNullOrWhiteSpace(entryAssemblyPath) && Path.GetExtension(entryAssemblyPath).ToLowerInvariant() == ".dll")
            {
                // Estamos ejecutando las pruebas unitarias
                success = Regex.IsMatch(Path.GetFileNameWithoutExtension(entryAssemblyPath), @".*test.*", RegexOptions.IgnoreCase, Regex.InfiniteMatchTimeout);
            }
#endif

            if (!success)
            {
                // https://docs.microsoft.com/en-us/dotnet/framework/network-programming/secure-socket-layer-ssl-guidelines-for-developers
                if ((sender != null) && (sender.GetType() == typeof(System.Net.Mail.SmtpClient)))
                {
                    success = policyErrors == System.Net.Security.SslPolicyErrors.None;
                }
                else
                {
                    success = policyErrors == System.Net.Security.SslPolicyErrors.None;
                    string uriString = null;

                    if ((sender != null) && (sender.GetType() == typeof(HttpWebRequest)))
                    {
                        uriString = ((HttpWebRequest)sender).Address?.DnsSafeHost;
                    }

                    if (!string.IsNullOrWhiteSpace(uriString))
                    {
                        HashSet<string> tmpHash = ServerCentificateValidation.TrustedCertificateUrisInSession;
                        if (tmpHash != null)
                        {
                            if (tmpHash.Contains(uriString))
                            {
                                success = true;
                            }
                        }

                        if (!success)
                        {
                            ReadOnlyDictionary<string, string> tmpDict = ServerCentificateValidation.TrustedCertificateUrisInFile;
                            if (tmpDict != null)
                            {
                                if (tmpDict.ContainsKey(uriString))
                                {
                                    success = true;
                                }
                            }
                        }

                        if (!success)
                        {
                            success = externalValidationFunction?.Invoke(uriString, cert, chain, policyErrors) ?? false;
                        }
                    }
                }
            }

            return success;
        }
    }
}
