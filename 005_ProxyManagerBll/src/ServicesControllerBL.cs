/*
 * Manages Windows services that run a proxy executable, each with its own installation folder
 * named after the service beneath a common-application-data root. Creation validates the name,
 * copies a template folder that sits next to this assembly, registers the copied executable with
 * the SCM as a disabled service, and rewrites the ProxySettings.json inside the copy. Editing
 * rewrites the same JSON; deletion stops the service, waits for its process to exit, unregisters
 * it and removes the folder. Listing uses the same group key passed at creation, and the migration
 * helpers read each service's settings file to detect or apply upgrades. Most failures come back
 * as a null or false result with a ref errorMessage and a log entry, not as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.ServiceProcess;
using System.Diagnostics;
using System.Threading;
using Cake.ConnectionFactory.Proxy.Library.Configuration.Settings;
using Core;
using Core.Extensions;
using Core.Logging;
using Core.Windows.Service;

namespace ProxyManager.Bll
{
    public static class ServicesControllerBL
    {
        /// <summary>
        /// These folder are used to store the proxy service load configurations
        /// </summary>
        private static readonly string InstallRootFolder = Path.Combine( Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Core.Utils.AppNameUtils.GetCompanyNameFromAssembly(Assembly.GetExecutingAssembly()), "Proxy Services" );

        /// <summary>
        /// The installation folder template to check for missing dependency dlls in service root directory 
        /// </summary>
        private static readonly string InstallTemplateFolder = Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "InstallFolder");
        /// <summary>
        /// Passed both to CreateService and to QueryService, so only services created here are
        /// found again by GetProxyServices.
        /// </summary>
        const string PrivaraProxyManagerGroupKey = "PrivaraProxyManagerGroup";
        /// <summary>
        /// The binary path given to the SCM is the copied executable's full path followed by the
        /// //service argument.
        /// </summary>
        const string FormatDeployService = "{0} //service";
        /// <summary>
        /// Executable expected inside each copied installation folder; it arrives there from the
        /// template folder.
        /// </summary>
        const string ServiceExeName = "Cake.ConnectionFactory.Proxy.Service.exe";

        /// <summary>
        /// Returns the new service, or null with errorMessage set. The order matters: the folder
        /// must be copied before registration, because the SCM entry points at the executable
        /// inside that copy and UpdateServiceSettings reads ProxySettings.json from the copied
        /// template.
        /// </summary>
        public static Service CreateProxyService(string serviceName, string serviceDescription, ProxySettings settings, ref string errorMessage)
        {
            try
            {
                // The validator fills errorMessage itself, so nothing is added to it here.
                if (!StringExtensions.IsValidAsNewServiceName(serviceName, ref errorMessage))
                {
                    // error message was filled by previous method.
                    return null;
                }

                // Copy all files
                string serviceInstallFolder = GetInstallationPath(serviceName);
                // CopyFolder first deletes any existing destination folder, so leftover files from
                // an earlier service with the same name are wiped before the copy.
                CopyFolder(InstallTemplateFolder, serviceInstallFolder);

                var serviceExePath = Path.Combine(serviceInstallFolder, ServiceExeName);
                // Start type is Disabled, so the service cannot run until its start type is
                // changed elsewhere.
                var service = ServiceManagement.CreateService(serviceName, string.Format(FormatDeployService, serviceExePath), null, Core.Windows.Service.ServiceType.Own, ServiceStartType.Disabled, ServiceStartErrorSeverity.Normal, PrivaraProxyManagerGroupKey, null, null, description: serviceDescription);
                if (service == null)
                {
                    errorMessage = "Service could not be created";
                    return null;
                }

                // Estamos en este punto, entonces hemos configurado bien el servicio y tenemos que guardar los datos que brinda propiedades
                if (!UpdateServiceSettings(service, settings, ref errorMessage))
                {
                    return null;
                }

                return service;
            }
            catch (Exception exception)
            {
                // Only the exception message is returned to the caller; the full exception goes to
                // the log.
                errorMessage = exception.Message;
                CoreLog.GetInstance().WriteException(exception);

                return null;
            }
        }

        /// <summary>
        /// Obtiene la ruta de instalación del service que se pasa como parámetro
        /// </summary>
        public static string GetInstallationPath(string serviceName)
        {
            // Null or blank names yield null, which GetLogFilePath and the Service overload pass
            // through. Example: "ProxyA" gives <CommonApplicationData>\<company name>\Proxy
            // Services\ProxyA.
            if (string.IsNullOrWhiteSpace(serviceName))
                return null;

            return Path.Combine(InstallRootFolder, serviceName);
        }

        /// <summary>
        /// Obtiene la ruta de instalación del service que se pasa como parámetro
        /// </summary>
        public static string GetInstallationPath(Service service)
        {
            // A null service gives a null name and therefore a null path.
            return GetInstallationPath(service?.ServiceName);
        }

        /// <summary>
        /// Returns an empty string for a null service. When the installation folder exists, the
        /// path is built as &lt;folder&gt;\Log\&lt;ServiceName&gt;.log, for example
        /// ...\ProxyA\Log\ProxyA.log.
        /// </summary>
        public static string GetLogFilePath(Service service)
        {
            var result = string.Empty;
            if (service != null)
            {
                result = GetInstallationPath(service);
                if (!string.IsNullOrWhiteSpace(result) && Directory.Exists(result))
                {
                    result = Path.Combine(result, "Log", string.Format("{0}.{1}", service.ServiceName, "log"));
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the service's existing settings file, copies only the database and deployment
        /// fields listed below onto it, and saves it; every other field in the file keeps its
        /// current value. If either the new or the loaded settings are null, it returns false
        /// without throwing, and errorMessage holds whatever GetProxySettingsFromService set.
        /// </summary>
        private static bool UpdateServiceSettings(Service service, ProxySettings newSettings, ref string errorMessage)
        {
            var result = false;
            try
            {
                var serviceSettings = GetProxySettingsFromService(service, ref errorMessage);
                if (newSettings != null && serviceSettings != null)
                {
                    serviceSettings.DatabaseSettings.DbName = newSettings.DatabaseSettings.DbName;
                    serviceSettings.DatabaseSettings.DbPassword = newSettings.DatabaseSettings.DbPassword;
                    serviceSettings.DatabaseSettings.DbUser = newSettings.DatabaseSettings.DbUser;
                    serviceSettings.DatabaseSettings.DbServer = newSettings.DatabaseSettings.DbServer;
                    serviceSettings.DatabaseSettings.DbType = newSettings.DatabaseSettings.DbType;
                    serviceSettings.DatabaseSettings.SecurityInformation = newSettings.DatabaseSettings.SecurityInformation;
                    serviceSettings.DatabaseSettings.UseWindowsAuthentication = newSettings.DatabaseSettings.UseWindowsAuthentication;
                    
                    serviceSettings.DeploymentSettings.Port = newSettings.DeploymentSettings.Port;
                    serviceSettings.DeploymentSettings.EnableTraces = newSettings.DeploymentSettings.EnableTraces;

                    serviceSettings.DeploymentSettings.UseX509CertificateAuthentication = newSettings.DeploymentSettings.UseX509CertificateAuthentication;
                    serviceSettings.DeploymentSettings.UseTrustedSubjectNames = newSettings.DeploymentSettings.UseTrustedSubjectNames;
                    serviceSettings.DeploymentSettings.TrustedSubjectNames = newSettings.DeploymentSettings.TrustedSubjectNames;
                    serviceSettings.DeploymentSettings.UseContinuousSecurity = newSettings.DeploymentSettings.UseContinuousSecurity;
                    
                    // Saved only after every field has been copied, so an exception while copying
                    // leaves the stored settings untouched.
                    serviceSettings.Save();
                    result = true;
                }
            }
            catch (Exception exception)
            {
                CoreLog.GetInstance().WriteException(exception);
                errorMessage = exception.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Gets service's process id directly from SCM (Win32_Service WMI query)
        /// </summary>
        private static int GetServiceProcessId(string serviceName)
        {
            // Scans every service reported by WMI and matches names case-insensitively. It returns
            // 0 when no service matches, which is also the ProcessId WMI reports for a service
            // that is not running. Each ManagementObject is disposed after it is inspected.
            using (var searcher = new ManagementObjectSearcher("SELECT Name, ProcessId FROM Win32_Service"))
            {
                foreach (ManagementObject service in searcher.Get())
                    using (service)
                    {
                        if (string.Equals(
                            service["Name"]?.ToString(),
                            serviceName,
                            StringComparison.OrdinalIgnoreCase))
                        {
                            return Convert.ToInt32(service["ProcessId"]);
                        }
                    }
            }

            return 0;
        }

        /// <summary>
        /// Elimina el servicio del SCM, el folder de instalación, y su correspondiente nodo en configuración
        /// </summary>
        public static bool DeleteProxyService(Service service, ref string errorMessage)
        {
            // Returns true only when the SCM entry has been removed and the folder is gone. Any
            // exception is caught below, and errorMessage then receives the exception's full
            // ToString text.
            if (service == null)
            {
                errorMessage = "Service is null";
                return false;
            }

            // The path depends only on the service name, so it can be computed before the service
            // is unregistered.
            var folder = GetInstallationPath(service);
            try
            {
                using (var svc = new ServiceController(service.ServiceName))
                {
                    svc.Refresh();
                    // The process id is captured before stopping, because after the stop the SCM
                    // reports 0 and the process could no longer be found to wait on.
                    var pid = GetServiceProcessId(service.ServiceName);

                    if (svc.Status != ServiceControllerStatus.Stopped)
                    {
                        // A service that is already stopping is not sent a second Stop; the code
                        // just waits for it. A service that cannot be stopped makes the method
                        // fail with an exception.
                        if (svc.Status != ServiceControllerStatus.StopPending)
                        {
                            if (!svc.CanStop)
                                throw new InvalidOperationException($"Service '{service.ServiceName}' cannot be stopped.");
                            svc.Stop();
                        }

                        // WaitForStatus throws a timeout exception after 60 seconds, and the outer
                        // catch turns it into a false result.
                        svc.WaitForStatus(
                            ServiceControllerStatus.Stopped,
                            TimeSpan.FromSeconds(60));
                    }

                    svc.Refresh();
                    if (svc.Status != ServiceControllerStatus.Stopped)
                        throw new InvalidOperationException(
                            $"Service '{service.ServiceName}' is not stopped.");

                    // The SCM can report Stopped before the process has exited and released its
                    // files, so the method waits up to 10 seconds for that process before deleting
                    // anything.
                    if (pid > 0)
                    {
                        try
                        {
                            // GetProcessById throws ArgumentException when the process has already
                            // exited; that case is only logged and deletion goes on.
                            using var proc = Process.GetProcessById(pid);
                            if (!proc.WaitForExit(10_000))
                                throw new System.TimeoutException($"Service process {pid} did not exit within 10 seconds.");
                        }
                        catch (ArgumentException)
                        {
                            CoreLog.GetInstance().WriteEntry(
                                $"SERVICE PROCESS ALREADY EXITED | Name: {service.ServiceName} | PID: {pid}");
                        }
                    }
                }

                // Unregisters the service from the SCM; on failure errorMessage is filled by
                // Delete, and the folder is left in place.
                if (!service.Delete(ref errorMessage))
                    return false;

                // folder deletion with limited retries
                System.Exception lastError = null;

                // Two attempts with a one-second pause in between. Only IOException and
                // UnauthorizedAccessException are retried, and a folder that is already missing
                // counts as success.
                for (var attempt = 1; attempt <= 2; attempt++)
                {
                    try
                    {
                        if (!Directory.Exists(folder))
                            return true;

                        Directory.Delete(folder, true);
                        return true;
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        lastError = ex;

                        if (attempt < 2)
                        {
                            // If the service terminated but its files are not yet fully released.
                            Thread.Sleep(1000);
                        }
                    }
                }

                // Reached only after both attempts failed; the service is already unregistered at
                // this point, so the message says that only the folder remains.
                errorMessage =
                    $"Service '{service.ServiceName}' was unregistered, but its installation directory could not be deleted after {2} attempts. {lastError?.Message}";

                CoreLog.GetInstance().WriteException(lastError);
                return false;

            }
            catch (Exception ex)
            {
                errorMessage = ex.ToString();
                CoreLog.GetInstance().WriteException(ex);
                return false;
            }
        }

        /// <summary>
        /// Edita un servicio ya existente
        /// </summary>
        public static bool EditProxyService(Service service, ProxySettings settings, ref string errorMessage)
        {
            // Only rewrites the settings file through UpdateServiceSettings; the service itself is
            // neither stopped nor restarted here.
            return UpdateServiceSettings(service, settings, ref errorMessage);
        }

        /// <summary>
        /// Get the Proxy settings from the service
        /// </summary>
        public static ProxySettings GetProxySettingsFromService(Service service, ref string errorMessage)
        {
            // A null service returns null and leaves errorMessage unchanged.
            ProxySettings result = null;
            if (service != null)
            {
                result = GetProxySettingsFromService(service.ServiceName, ref errorMessage);
            }

            return result;
        }

        /// <summary>
        /// Get the Proxy settings from the service
        /// </summary>
        public static ProxySettings GetProxySettingsFromService(string serviceName, ref string errorMessage)
        {
            ProxySettings result = null;
            // The validator fills errorMessage when the name is rejected, and null is returned.
            if (StringExtensions.IsValidAsExistingServiceName(serviceName, ref errorMessage))
            {
                var serviceFolder = Path.Combine(InstallRootFolder, serviceName);

                if (Directory.Exists(serviceFolder))
                {
                    try
                    {
                        // Reads <root>\<name>\Configuration\Settings\ProxySettings.json. A parse
                        // or read failure sets errorMessage and returns null; it is not logged
                        // here.
                        result = ProxySettings.CreateProxySettings(System.IO.Path.Combine(serviceFolder, "Configuration", "Settings", "ProxySettings.json"));
                    }
                    catch (Exception exception)
                    {
                        errorMessage = exception.Message;
                    }
                }
                else
                {
                    result = null;
                    errorMessage = "Install folder could not be located";
                }
            }

            return result;
        }

        /// <summary>
        /// Copia todos los archivos del folder sourceFolder + subfolder en destFolder + subfolder
        /// <para>La estructura del resultado debe seguir la siguiente forma</para>
        /// <para>destFolder</para>
        /// <para>- subfolder</para>
        /// <para>- - file1</para>
        /// <para>- - file2</para>
        /// <para>- - ...</para>
        /// <para>- - fileN</para>
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destFolder)
        {
            // Deleting the destination first makes the result an exact mirror of the source, with
            // no stale files. Subfolders recurse with the same rule, so
            // InstallFolder\Configuration\Settings\ProxySettings.json lands at
            // <dest>\Configuration\Settings\ProxySettings.json.
            if (System.IO.Directory.Exists(destFolder))
            {
                System.IO.Directory.Delete(destFolder, true);
            }
            if (!Directory.Exists(destFolder))
                Directory.CreateDirectory(destFolder);

            var files = Directory.GetFiles(sourceFolder);
            if (files != null)
            {
                foreach (string file in files)
                {
                    var fileName = System.IO.Path.GetFileName(file);
                    var destFile = System.IO.Path.Combine(destFolder, fileName);
                    // Overwrite is allowed, although the destination was emptied just above.
                    System.IO.File.Copy(file, destFile, true);
                }
            }

            var folders = Directory.GetDirectories(sourceFolder);
            if (folders != null)
            {
                foreach (string folder in folders)
                {
                    var folderName = System.IO.Path.GetFileName(folder);
                    var destFolderName = System.IO.Path.Combine(destFolder, folderName);
                    CopyFolder(folder, destFolderName);
                }
            }
        }

        /// <summary>
        /// Obtiene todos los proxies que se encuentran presentes en el sistema
        /// </summary>
        /// <returns>Lista de proxies presentes en el sistema </returns>
        public static IEnumerable<Service> GetProxyServices()
        {
            // Returns services that run in their own process, in any state, and are registered
            // under the group key used by CreateProxyService.
            return ServiceManagement.QueryService(null, null, Core.Windows.Service.ServiceType.Own, ServiceState.All, 1024, 0, PrivaraProxyManagerGroupKey);
        }

        /// <summary>
        /// Returns true as soon as one of the given services reports that migration is needed.
        /// Services whose settings cannot be read are skipped silently, and their error messages
        /// are discarded.
        /// </summary>
        public static bool IsMigrateServiceConfigsNeeded(IEnumerable<Service> services)
        {
            bool result = false;
            GetProxyServices();
            if (services != null && services.Count() > 0)
            {
                string errorMessage = null;
                foreach (var service in services)
                {
                    var settings = GetProxySettingsFromService(service, ref errorMessage);
                    if (settings != null && settings.IsMigrationNeeded)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Migrates each given service whose settings report IsMigrationNeeded and returns how many
        /// were migrated. Unreadable settings are skipped, while an exception from MigrateV271 is
        /// not caught here and ends the loop.
        /// </summary>
        public static int MigrateServiceConfigsV271(IEnumerable<Service> services)
        {
            int migrateCount = 0;
            if (services != null && services.Count() > 0)
            {
                string errorMessage = null;
                foreach (var service in services)
                {
                    var settings = GetProxySettingsFromService(service, ref errorMessage);
                    if (settings != null && settings.IsMigrationNeeded)
                    {
                        settings.MigrateV271();
                        migrateCount++;
                    }
                }
            }

            return migrateCount;
        }
    }
}
