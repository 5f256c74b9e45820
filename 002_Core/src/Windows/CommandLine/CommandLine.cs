/*
 * Runs a command through cmd.exe /c with stdout and stderr captured, and counts it a success only
 * when the exit code equals ERROR_SUCCESS. The public overload always starts unelevated. If that
 * run exits with ERROR_ACCESS_DENIED, the process is not already elevated and retrying is allowed,
 * the private overload runs the command once more through the runas verb, which cannot redirect
 * streams. The result comes back in an immutable CommandOutput with trimmed text, or as null when
 * the process could not be run.
 */
using Core.Extensions;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Core.Windows.CommandLine
{
    public static class CommandLine
    {
        /// <summary>
        /// True when the current process token is in the built-in Administrators role. It is
        /// checked again on every access and decides whether the runas path is taken.
        /// </summary>
        public static bool IsElevated
        {
            get
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        public static bool ExecuteCommand(string command, out CommandOutput output, bool retryIfAccessDenied = true)
        {
            return ExecuteCommand(command, out output, false, retryIfAccessDenied);
        }

        /// <summary>
        /// adminRights asks for an elevated start. The recursive call clears the retry flag, so at
        /// most one elevated attempt follows the first run.
        /// </summary>
        private static bool ExecuteCommand(string command, out CommandOutput output, bool adminRights, bool retryIfAccessDenied)
        {
            output = null;

            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
            string exe = Path.Combine(path, "cmd.exe");

            ProcessStartInfo psInfo = new ProcessStartInfo();
            Process process = null;
            psInfo.WorkingDirectory = Environment.CurrentDirectory;
            psInfo.UseShellExecute = false;
            psInfo.FileName = exe;
            psInfo.Arguments = "/c " + command;

            psInfo.CreateNoWindow = true;
            psInfo.RedirectStandardOutput = true;
            psInfo.RedirectStandardError = true;


            // The runas verb needs UseShellExecute set to true, and shell execution cannot
            // redirect. An elevated run therefore reports only an exit code, and its
            // StandardOutput and StandardError stay null.
            if (adminRights && !IsElevated)
            {
                psInfo.UseShellExecute = true;
                psInfo.Verb = "runas";
                psInfo.WindowStyle = ProcessWindowStyle.Hidden;
                psInfo.CreateNoWindow = false;
                psInfo.RedirectStandardOutput = false;
                psInfo.RedirectStandardError = false;
            }
            string outputStr = null, errorStr = null;
            int exitCode = 0;
            try // We are not going to check errors related to permission.
            {
                process = new Process { StartInfo = psInfo };
                process.Start();
                // Both streams are drained on background tasks before WaitForExit, so the child
                // cannot block on a full pipe while this thread waits.
                Task<string> outputTask = psInfo.RedirectStandardOutput ? Task.Run(() => process.StandardOutput.ReadToEnd()) : null;
                Task<string> errorTask = psInfo.RedirectStandardError ? Task.Run(() => process.StandardError.ReadToEnd()) : null;
                process.WaitForExit();
                try
                {
                    exitCode = process.ExitCode;
                }
                catch (Exception)
                {

                    exitCode = -1; // -1 Represents no output for app.
                }
                if (psInfo.RedirectStandardOutput)
                {
                    try
                    {
                        outputStr = outputTask.Result.Trim();
                    }
                    catch (Exception) //In some situations, this may lead in a exception because redirecting output is not possible.
                    { }
                }
                if (psInfo.RedirectStandardError)
                {
                    try
                    {
                        errorStr = errorTask.Result.Trim();
                    }
                    catch (Exception) //In some situations, this may lead in a exception because redirecting error output is not possible.
                    {
                        errorStr = null;
                    }
                }
                output = new CommandOutput(exitCode, outputStr, errorStr);

            }
            catch (Exception)
            {
                // Any failure to start or run the process, including a declined elevation prompt,
                // leaves output null, so the method returns false.
                output = null;
            }
            finally
            {
                if (process != null)
                {
                    process.Dispose();
                    process = null;
                }
            }
            // The elevated rerun replaces output, so its exit code alone decides the returned
            // value.
            if ((output != null && output.ExitCode == (int)Win32ErrorHandle.ERROR_ACCESS_DENIED && !adminRights && !IsElevated) &&
                retryIfAccessDenied)
            {
                ExecuteCommand(command, out output, true, false);
            }

            return output != null && output.ExitCode == (int)Win32ErrorHandle.ERROR_SUCCESS;
        }
    }

    /// <summary>
    /// Immutable result of one command, built only inside this assembly. StandardOutput or
    /// StandardError is null when that stream was not redirected or could not be read.
    /// </summary>
    public class CommandOutput
    {
        public int ExitCode { get; }
        public string StandardOutput { get; }
        public string StandardError { get; }

        internal CommandOutput(int exitCode, string standardOutput, string standardError)
        {
            ExitCode = exitCode;
            StandardOutput = standardOutput;
            StandardError = standardError;
        }
    }
}
