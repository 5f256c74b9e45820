/*
 * Manages Windows services by building sc command lines from typed options and running them
 * through CommandLine.ExecuteCommand. Services are looked up with ServiceController. Each
 * Process*ToArg helper writes one argument to its out parameter, or an empty string when the
 * option is absent, and callers add only the non-empty ones. Free-text values pass through
 * QuoteArgument, which quotes them for argument parsing and then caret-escapes cmd.exe
 * metacharacters. Commands run with the access-denied retry enabled, so each may be repeated once
 * through an elevation prompt. Create and query return Service objects; start, stop and restart
 * discard the command result.
 */
using Core.Extensions;
using Core.Windows.CommandLine;
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;

namespace Core.Windows.Service
{
    public sealed class ServiceManagement
    {
        #region Private constants for building command line parameters

        private const string STRING_BETWEEN_QUOTES = "\"{0}\"";
        private const string WHITESPACE_PLUS_STRING_BETWEEN_QUOTES = " \"{0}\"";

        /// <summary>
        /// A space after "=" puts the value in its own token. bufsize, ri and state keep key and
        /// value together as one token.
        /// </summary>
        private const string SC_TYPE_FORMAT = "type= {0}";
        private const string SC_BUFFERSIZE_FORMAT = "bufsize={0}";
        private const string SC_RI_FORMAT = "ri={0}";
        private const string SC_STATE_FORMAT = "state={0}";
        private const string SC_START_FORMAT = "start= {0}";
        private const string SC_ERROR_FORMAT = "error= {0}";

        private const string SC_BINPATH_FORMAT = "binpath= {0}";
        private const string SC_GROUP_FORMAT = "group= {0}";
        private const string SC_TAG_FORMAT = "tag= {0}";
        private const string SC_DEPENDENCIES_FORMAT = "depend= {0}";
        private const string SC_OBJ_FORMAT = "obj= {0}";
        private const string SC_DISPLAYNAME_FORMAT = "displayname= {0}";
        private const string SC_PASSWORD_FORMAT = "password= {0}";
        /// <summary>
        /// {0} is the server argument from ProcessServerNameToArg, which is either empty or starts
        /// with a space, so "sc" and the server name stay apart.
        /// </summary>
        private const string SC_CREATE_FORMAT = "sc{0} create {1}";
        private const string SC_DESCRIPTION_FORMAT = "sc{0} description{1} {2}";
        #endregion

        #region Private constants for building command lines: sc query, sc delete

        private const string SC_DELETE_FORMAT = "sc{0} delete {1} ";
        /// <summary>
        /// {1} is the optional service name and {2} the optional options, each empty or led by a
        /// space.
        /// </summary>
        private const string SC_QUERY_FORMAT = "sc{0} query{1} type=service{2}";
        #endregion

        #region Private constants for building command lines: sc start, sc stop
        private const string SC_START_COMMAND_FORMAT = "sc{0} start {1}";
        /// <summary>
        /// cmd's &amp; runs each part whatever the previous exit code, so start follows the
        /// five-second timeout even when stop fails. The exit code reported is that of the final
        /// command.
        /// </summary>
        private const string SC_RESTART_COMMAND_FORMAT = "sc{0} stop {1} & timeout 5 & sc{0} start {1}";
        private const string SC_STOP_COMMAND_FORMAT = "sc{0} stop {1}";
        #endregion

        /// <summary>
        /// Builds and runs "sc [server] create &lt;name&gt; &lt;options&gt;", then looks the new
        /// service up. Returns null when the command fails or the lookup fails. Throws
        /// ArgumentException when the name is rejected as a new service name or binPath is blank.
        /// Arguments are appended in a fixed order: name, binpath, type, start, error, group,
        /// dependencies, obj, displayname, password. Optional parts whose builder returns an empty
        /// string are left out. A description is set with "sc description" once the service exists.
        /// </summary>
        public static Service CreateService(string serviceName, string binPath, string serverName = null,
            ServiceType serviceType = ServiceType.Own, ServiceStartType startType = ServiceStartType.Demand,  
            ServiceStartErrorSeverity startupErrorSeverity = ServiceStartErrorSeverity.Normal,
            string group = null, IEnumerable<string> dependencies = null, string obj = null, 
            string displayname = null, string objPassword = null, string description = null)
        {
            Service newService = null;
            string serverNameParameter = null;
            ProcessServerNameToArg(serverName, out serverNameParameter);

            List<string> args = new List<string>();
            string arg = null;

            string errorMessage = string.Empty;
            // The name is validated before the binPath check, so when both are bad the name error
            // is the one thrown.
            if (!serviceName.IsValidAsNewServiceName(ref errorMessage, serverName))
            {
                throw new ArgumentException(errorMessage);
            }
            // args[0] is the quoted name with a leading space. It is reused for the description
            // command below.
            ProcessServicerNameToArg(serviceName, out arg);
            args.Add(arg);
            arg = null;

            if (string.IsNullOrWhiteSpace(binPath))
            {
                throw new ArgumentException("[binPath] cannot be null or whitespace");
            }
            ProcessBinPathToArg(binPath, out arg);
            args.Add(arg);
            arg = null;

            ProcessServiceTypeToArg(serviceType, out arg);
            if (!string.IsNullOrWhiteSpace(arg))
            {
                args.Add(arg);
                arg = null;
            }

            ProcessStartTypeToArg(startType, out arg);
            if (!string.IsNullOrWhiteSpace(arg))
            {
                args.Add(arg);
                arg = null;
            }

            ProcessStartupErrorSeverityToArg(startupErrorSeverity, out arg);
            if (!string.IsNullOrWhiteSpace(arg))
            {
                args.Add(arg);
                arg = null;
            }

            ProcessGroupToArg(group, out arg);
            if (!string.IsNullOrWhiteSpace(arg))
            {
                args.Add(arg);
                arg = null;
            }

            ProcessDependenciesToArg(dependencies, out arg);
            if (!string.IsNullOrWhiteSpace(arg))
            {
                args.Add(arg);
                arg = null;
            }

            ProcessObjToArg(obj, out arg);
            if (!string.IsNullOrWhiteSpace(arg))
            {
                args.Add(arg);
                arg = null;
            }
            ProcessDisplayNameToArg(displayname, out arg);
            if (!string.IsNullOrWhiteSpace(arg))
            {
                args.Add(arg);
                arg = null;
            }
            ProcessObjPasswordToArg(objPassword, out arg);
            if (!string.IsNullOrWhiteSpace(arg))
            {
                args.Add(arg);
                arg = null;
            }

            string argsStr = string.Empty;
            if (args != null && args.Count > 0)
            {
                argsStr = string.Join(" ", args);
            }
            // Example with name Svc, binPath C:\a.exe and all defaults: sc create  ^"Svc^"
            // binpath= ^"C:\a.exe^" type= own start= demand error= normal.
            string theCommand = string.Format(SC_CREATE_FORMAT, serverNameParameter, argsStr);

            CommandOutput output = null;
            if (CommandLine.CommandLine.ExecuteCommand(theCommand, out output, true) && output.ExitCode == (int)Win32ErrorHandle.ERROR_SUCCESS)
            {
                if (!string.IsNullOrWhiteSpace(description))
                {
                    // The description command's result is ignored, so a service created without
                    // its description is still returned.
                    CommandLine.CommandLine.ExecuteCommand(string.Format(SC_DESCRIPTION_FORMAT, serverNameParameter, args[0], QuoteArgument(description.Trim())), out output, true);
                }
                // newService stays null if this lookup fails, even though sc reported success.
                TryGetService(serviceName, out newService, serverName);
            }
            return newService;
        }


        /// <summary>
        /// Returns true only when sc delete exits with success. An invalid name, or a service no
        /// controller can be found for, returns false without running sc.
        /// </summary>
        public static bool DeleteService(string serviceName, string serverName = null)
        {
            bool res = false;
            string serverNameParameter = null;
            ProcessServerNameToArg(serverName, out serverNameParameter);
            string serviceNameParameter = null;
            ProcessServicerNameToArg(serviceName, out serviceNameParameter);

            ServiceController controller = null;
            string errorMessage = string.Empty;
            if (!serviceName.IsValidAsExistingServiceName(ref errorMessage, serverName))
            {
                res = false;
            }
            else if (!TryGetServiceController(serviceName, out controller, serverName))
            {
                res = false;
            }
            else
            {
                try
                {
                    // Stop only sends the control request and does not wait for the Stopped state.
                    // Any error from it is swallowed, so the deletion is still attempted.
                    if (controller.Status != ServiceControllerStatus.Stopped)
                    {
                        controller.Stop();
                    }
                }
                catch (Exception)
                {
                }
                string theCommand = string.Format(SC_DELETE_FORMAT, serverNameParameter, serviceNameParameter);
                CommandOutput output = null;
                if (CommandLine.CommandLine.ExecuteCommand(theCommand, out output, true) && output.ExitCode == (int)Win32ErrorHandle.ERROR_SUCCESS)
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            return res;
        }

        /// <summary>
        /// When no name is given, bufferSize and resumeIndex are always sent, as bufsize=1024 ri=0
        /// with the defaults.
        /// </summary>
        public static IEnumerable<Service> QueryService(string serviceName = null, string serverName = null,
            ServiceType serviceType = ServiceType.Own, ServiceState serviceState = ServiceState.All,
            long bufferSize = 1024, long resumeIndex = 0, string group = null)
        {
            List<Service> list = new List<Service>();

            string serverNameParameter = null;
            ProcessServerNameToArg(serverName, out serverNameParameter);

            string serviceNameParameter = null;
            ProcessServicerNameToArg(serviceName, out serviceNameParameter);

            List<string> args = new List<string>();

            // With a name given, sc receives only the name; type, state, buffer size, resume index
            // and group are all dropped.
            if (string.IsNullOrWhiteSpace(serviceNameParameter))
            {
                string argument = null;

                ProcessServiceTypeToArg(serviceType, out argument);
                if (!string.IsNullOrWhiteSpace(argument))
                {
                    args.Add(argument);
                    argument = null;
                }

                ProcessServiceStateToArg(serviceState, out argument);
                if (!string.IsNullOrWhiteSpace(argument))
                {
                    args.Add(argument);
                    argument = null;
                }

                ProcessBufferSizeToArg(bufferSize, out argument);
                if (!string.IsNullOrWhiteSpace(argument))
                {
                    args.Add(argument);
                    argument = null;
                }

                ProcessResumeIndexToArg(resumeIndex, out argument);
                if (!string.IsNullOrWhiteSpace(argument))
                {
                    args.Add(argument);
                    argument = null;
                }

                ProcessGroupToArg(group, out argument);
                if (!string.IsNullOrWhiteSpace(argument))
                {
                    args.Add(argument);
                    argument = null;
                }
            }
            string argsStr = string.Empty;
            if (args != null && args.Count > 0)
            {
                // The leading space separates the options from "type=service" in SC_QUERY_FORMAT.
                argsStr = " " + string.Join(" ", args);
            }

            string theCommand = string.Format(SC_QUERY_FORMAT, serverNameParameter, serviceNameParameter, argsStr);

            CommandOutput output = null;
            if (CommandLine.CommandLine.ExecuteCommand(theCommand, out output, true) && output.ExitCode == (int)Win32ErrorHandle.ERROR_SUCCESS &&
                !string.IsNullOrWhiteSpace(output.StandardOutput))
            {
                StringReader reader = new StringReader(output.StandardOutput);
                string textLine = null;
                textLine = reader.ReadLine();
                // sc starts its answer with a blank line, which is skipped like those between
                // blocks.
                while (textLine != null && string.IsNullOrWhiteSpace(textLine))
                {
                    textLine = reader.ReadLine();
                }
                string foundValue = string.Empty;
                long counter = 0;
                string[] split = null;
                Service service = null;
                while (textLine != null)
                {
                    if (counter == 0)
                    {
                        // Example: "NAME: abc" splits into "NAME" and " abc", giving "abc". A line
                        // that does not split into exactly two parts, or a value containing a
                        // space, clears the whole list and ends parsing, so the method returns an
                        // empty result.
                        split = textLine.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                        if (split.Length != 2)
                        {
                            list.Clear();
                            break;
                        }
                        foundValue = split[1].Trim();
                        if (foundValue.Contains(" "))
                        {
                            list.Clear();
                            break;
                        }
                        // A name for which no controller can be found is skipped, so the result
                        // can hold fewer entries than the output listed.
                        if (TryGetService(foundValue, out service, serverName))
                        {
                            list.Add(service);
                            service = null;
                            foundValue = null;
                        }
                    }
                    ++counter;
                    textLine = reader.ReadLine();
                    if (textLine != null && string.IsNullOrWhiteSpace(textLine))
                    {
                        counter = 0;
                        textLine = reader.ReadLine();
                    }
                }
                if (reader != null)
                {
                    reader.Dispose();
                    reader = null;
                }
            }
            return list;
        }

        /// <summary>
        /// Runs sc start only when the name passes IsValidAsExistingServiceName. Nothing is
        /// reported back, so the caller cannot tell whether the start succeeded.
        /// </summary>
        public static void StartService(string serviceName, string serverName = null)
        {
            string serverNameParameter = null;
            ProcessServerNameToArg(serverName, out serverNameParameter);

            string serviceNameParameter = null;
            string errorMessage = string.Empty;
            if (serviceName.IsValidAsExistingServiceName(ref errorMessage, serverName))
            {
                ProcessServicerNameToArg(serviceName, out serviceNameParameter);
                string theCommand = string.Format(SC_START_COMMAND_FORMAT, serverNameParameter, serviceNameParameter);
                CommandOutput output = null;
                CommandLine.CommandLine.ExecuteCommand(theCommand, out output, true);
            }
        }

        /// <summary>
        /// Gated like StartService; stop, wait and start all run in one cmd invocation.
        /// </summary>
        public static void RestartService(string serviceName, string serverName = null)
        {
            string serverNameParameter = null;
            ProcessServerNameToArg(serverName, out serverNameParameter);

            string serviceNameParameter = null;
            string errorMessage = string.Empty;
            if (serviceName.IsValidAsExistingServiceName(ref errorMessage, serverName))
            {
                ProcessServicerNameToArg(serviceName, out serviceNameParameter);
                string theCommand = string.Format(SC_RESTART_COMMAND_FORMAT, serverNameParameter, serviceNameParameter);
                CommandOutput output = null;
                CommandLine.CommandLine.ExecuteCommand(theCommand, out output, true);
            }
        }

        /// <summary>
        /// Gated like StartService, and the command result is discarded.
        /// </summary>
        public static void StopService(string serviceName, string serverName = null)
        {
            string serverNameParameter = null;
            ProcessServerNameToArg(serverName, out serverNameParameter);

            string serviceNameParameter = null;
            string errorMessage = string.Empty;
            if (serviceName.IsValidAsExistingServiceName(ref errorMessage, serverName))
            {
                ProcessServicerNameToArg(serviceName, out serviceNameParameter);
                string theCommand = string.Format(SC_STOP_COMMAND_FORMAT, serverNameParameter, serviceNameParameter);
                CommandOutput output = null;
                CommandLine.CommandLine.ExecuteCommand(theCommand, out output, true);
            }
        }

        /// <summary>
        /// The password is quoted but not trimmed, so spaces at its ends remain part of it.
        /// </summary>
        private static void ProcessObjPasswordToArg(string objPassword, out string arg)
        {
            arg = String.Empty;
            if (!string.IsNullOrWhiteSpace(objPassword))
            {
                arg = string.Format(SC_PASSWORD_FORMAT, QuoteArgument(objPassword));
            }
        }

        private static void ProcessDisplayNameToArg(string displayname, out string arg)
        {
            arg = String.Empty;
            if (!string.IsNullOrWhiteSpace(displayname))
            {
                arg = string.Format(SC_DISPLAYNAME_FORMAT, QuoteArgument(displayname.Trim()));
            }
        }
        private static void ProcessObjToArg(string obj, out string arg)
        {
            arg = String.Empty;
            if (!string.IsNullOrWhiteSpace(obj))
            {
                arg = string.Format(SC_OBJ_FORMAT, QuoteArgument(obj.Trim()));
            }
        }

        /// <summary>
        /// Blank entries are dropped and the rest are trimmed and joined with "/". Example: [" A ",
        /// "", "B"] gives depend= ^"A/B^".
        /// </summary>
        private static void ProcessDependenciesToArg(IEnumerable<string> dependencies, out string arg)
        {
            arg = String.Empty;
            if (dependencies != null && dependencies.Count() > 0)
            {
                arg = string.Format(SC_DEPENDENCIES_FORMAT, QuoteArgument(string.Join("/", dependencies.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()))));
            }
        }

        /// <summary>
        /// Always produces an argument, made from the enum member name in lowercase: Demand gives
        /// "start= demand".
        /// </summary>
        private static void ProcessStartTypeToArg(ServiceStartType startType, out string arg)
        {
            arg = string.Format(SC_START_FORMAT, startType.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// A value outside the four handled cases leaves the argument empty, so CreateService omits
        /// "error=".
        /// </summary>
        private static void ProcessStartupErrorSeverityToArg(ServiceStartErrorSeverity startupErrorSeverity, out string arg)
        {
            arg = String.Empty;
            string startupErrorSeverityToProcess = String.Empty;
            switch (startupErrorSeverity)
            {
                case ServiceStartErrorSeverity.Critical:
                    startupErrorSeverityToProcess = "critical";
                    break;
                case ServiceStartErrorSeverity.Ignore:
                    startupErrorSeverityToProcess = "ignore";
                    break;
                case ServiceStartErrorSeverity.Normal:
                    startupErrorSeverityToProcess = "normal";
                    break;
                case ServiceStartErrorSeverity.Severe:
                    startupErrorSeverityToProcess = "severe";
                    break;
            }
            if (!String.IsNullOrWhiteSpace(startupErrorSeverityToProcess))
            {
                arg = string.Format(SC_ERROR_FORMAT, startupErrorSeverityToProcess);
            }
            else
            {
                arg = String.Empty;
            }
        }

        /// <summary>
        /// The group name is trimmed and quoted. This helper is shared by create and query.
        /// </summary>
        private static void ProcessGroupToArg(string group, out string arg)
        {
            arg = String.Empty;
            if (!string.IsNullOrWhiteSpace(group))
            {
                arg = string.Format(SC_GROUP_FORMAT, QuoteArgument(group.Trim()));
            }
        }

        /// <summary>
        /// Unlike the text options, both numeric options are always emitted, including when they
        /// are zero.
        /// </summary>
        private static void ProcessResumeIndexToArg(long resumeIndex, out string arg)
        {
            arg = string.Format(SC_RI_FORMAT, resumeIndex);
        }

        private static void ProcessBufferSizeToArg(long bufferSize, out string arg)
        {
            arg = string.Format(SC_BUFFERSIZE_FORMAT, bufferSize);
        }

        /// <summary>
        /// The leading space lets the result follow "sc" directly in the format strings. The
        /// argument is empty when no server is given, so sc acts on the local machine.
        /// </summary>
        private static void ProcessServerNameToArg(string serverName, out string arg)
        {
            arg = String.Empty;
            if (!string.IsNullOrWhiteSpace(serverName))
            {
                arg = " " + QuoteArgument(serverName.Trim());
            }
        }

        /// <summary>
        /// Same shape as the server argument: " Svc " becomes a space followed by ^"Svc^".
        /// </summary>
        private static void ProcessServicerNameToArg(string serviceName, out string arg)
        {
            arg = String.Empty;
            if (!string.IsNullOrWhiteSpace(serviceName))
            {
                arg = " " + QuoteArgument(serviceName.Trim());
            }
        }

        private static void ProcessBinPathToArg(string binPath, out string arg)
        {
            arg = String.Empty;
            if (!string.IsNullOrWhiteSpace(binPath))
            {
                arg = string.Format(SC_BINPATH_FORMAT, QuoteArgument(binPath.Trim()));
            }
        }

        /// <summary>
        /// Works in two passes. First, the value is wrapped in quotes using the usual Windows
        /// argument rules: backslashes before a quote are doubled plus one more to escape the
        /// quote, and trailing backslashes are doubled so the closing quote stays unescaped.
        /// Second, each of ( ) % ! ^ " &lt; &gt; &amp; | gets a caret so cmd.exe passes it on
        /// literally. Example: a"b becomes "a\"b", then ^"a\^"b^". C:\d\ becomes "C:\d\\", then
        /// ^"C:\d\\^".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Example: two backslashes before a quote become five (two doubled, plus one for
                // the quote). Before any other character they are kept as they are.
                quoted.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                quoted.Append(c);
                backslashes = 0;
            }
            quoted.Append('\\', backslashes * 2).Append('"');

            StringBuilder escaped = new StringBuilder();
            foreach (char c in quoted.ToString())
            {
                if ("()%!^\"<>&|".IndexOf(c) >= 0)
                {
                    escaped.Append('^');
                }
                escaped.Append(c);
            }
            return escaped.ToString();
        }

        /// <summary>
        /// The interact types expand to two tokens, such as "type= interact type=own". An unknown
        /// value yields no argument.
        /// </summary>
        private static void ProcessServiceTypeToArg(ServiceType serviceType, out string arg)
        {
            arg = String.Empty;
            string typeToProcess = String.Empty;
            switch (serviceType)
            {
                case ServiceType.Own:
                    typeToProcess = "own";
                    break;
                case ServiceType.Share:
                    typeToProcess = "share";
                    break;
                case ServiceType.Kernel:
                    typeToProcess = "kernel";
                    break;
                case ServiceType.Filesys:
                    typeToProcess = "filesys";
                    break;
                case ServiceType.Rec:
                    typeToProcess = "rec";
                    break;
                case ServiceType.Interact_Type_Own:
                    typeToProcess = "interact type=own";
                    break;
                case ServiceType.Interact_Type_Share:
                    typeToProcess = "interact type=share";
                    break;
            }
            if (!String.IsNullOrWhiteSpace(typeToProcess))
            {
                arg = string.Format(SC_TYPE_FORMAT, typeToProcess);
            }
            else
            {
                arg = String.Empty;
            }
        }

        /// <summary>
        /// Used only by QueryService. An unknown state yields no "state=" argument.
        /// </summary>
        private static void ProcessServiceStateToArg(ServiceState serviceState, out string arg)
        {
            arg = String.Empty;
            string typeToProcess = String.Empty;
            switch (serviceState)
            {
                case ServiceState.All:
                    typeToProcess = "all";
                    break;
                case ServiceState.Active:
                    typeToProcess = "active";
                    break;
                case ServiceState.Inactive:
                    typeToProcess = "inactive";
                    break;
            }
            if (!String.IsNullOrWhiteSpace(typeToProcess))
            {
                arg = string.Format(SC_STATE_FORMAT, typeToProcess);
            }
            else
            {
                arg = String.Empty;
            }
        }

        /// <summary>
        /// True when a controller for the name was found. That controller is handed to the new
        /// Service and not used here again.
        /// </summary>
        public static bool TryGetService(string serviceName, out Service service, string serverName = null)
        {
            service = null;
            ServiceController controller = null;
            if (TryGetServiceController(serviceName, out controller, serverName))
            {
                service = new Service(controller);
                controller = null;
            }
            return service != null;
        }

        /// <summary>
        /// Both names are trimmed first. A blank service name returns false without raising an
        /// exception.
        /// </summary>
        public static bool TryGetServiceController(string serviceName, out ServiceController controller, string serverName = null)
        {
            controller = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(serviceName))
                {
                    serviceName = serviceName.Trim();
                    if (!string.IsNullOrWhiteSpace(serverName))
                    {
                        controller = new ServiceController(serviceName, serverName.Trim());
                    }
                    else
                    {
                        controller = new ServiceController(serviceName);
                    }
                    // The constructor does not contact the service manager, but reading
                    // ServiceName does. It throws when no such service exists, and the catch turns
                    // that into false.
                    var sName = controller.ServiceName;
                    var res = string.Compare(sName, serviceName);
                }
            }
            catch (Exception)
            {
                controller = null;
            }
            return controller != null;
        }
    }
}
