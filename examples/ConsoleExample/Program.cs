using System;
using System.IO;
using System.Linq;
using Cake.ConnectionFactory.Proxy.Library.Configuration.Settings;
using Core.Logging;
using Core.Rtf;
using Core.Windows.CommandLine;
using ProxyManager.Bll;

namespace ConsoleExample
{
    /// <summary>
    /// Short tour of the non-GUI libraries: each step calls the library and prints what came back.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            CoreLog log = CoreLog.GetInstance();
            log.WriteEntry("Console example started");
            log.Flush();
            Console.WriteLine("Log entry written to: " + log.GetLogPath());

            Console.WriteLine("Two lines as RTF: " + RtfEncoder.ToRtfDocument("first line\r\nsecond line"));

            // Built-in logins: the default login (admin) comes from App.config's DefaultToken.
            string errorMessage = null;
            ILogin login = LoginControllerBL.CreateLogin("operator", "operator-password", ref errorMessage);
            Console.WriteLine("Logins: " + string.Join(", ", LoginControllerBL.GetLogins().Select(l => l.UserName)));
            Console.WriteLine("operator logs in: " + LoginControllerBL.Login("operator", "operator-password", ref errorMessage));
            LoginControllerBL.DeleteLogins(new[] { login });

            // Proxy services: stubs/WindowsHost/cmd.exe (first on PATH, see README) stands in for cmd.exe and sc.exe,
            // with its services in a temporary folder.
            // Mono's ServiceController cannot look the registered service up, so CreateProxyService ends with
            // "Service could not be created" and GetProxyServices finds none; "sc query" shows the registration.
            string services = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("WINDOWSHOST_SERVICES", services);
            var service = ServicesControllerBL.CreateProxyService("ExampleProxy", "Example proxy", new ProxySettings(), ref errorMessage);
            Console.WriteLine("Proxy service created: " + (service?.ServiceName ?? errorMessage));
            CommandLine.ExecuteCommand("sc query type= service group= PrivaraProxyManagerGroup", out CommandOutput output);
            Console.WriteLine("sc query lists:" + Environment.NewLine + output.StandardOutput);
            Console.WriteLine("Proxy services: " + ServicesControllerBL.GetProxyServices().Count());
            Directory.Delete(ServicesControllerBL.GetInstallationPath("ExampleProxy"), true);
            Directory.Delete(services, true);
        }
    }
}
