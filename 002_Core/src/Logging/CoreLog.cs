using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Core.Extensions;
using Core.Properties;
using Core.Utils;
using Microsoft.VisualBasic.Logging;
using Core.Initialization;
using System.Threading;
using Core.ServiceProviders;

namespace Core.Logging {
    /// <summary>
    /// Application Log Singleton 
    /// </summary>
    public class CoreLog {
        #region Constants

        protected Log myLog;
        const string LogfileName = "{0}_{1}.log";
        const string LogfileNameNoExtension = "{0}_{1}";

        /// <summary>
        /// Entry header format (format syntax). Represents a string like this: "----- New Entry {0} -----" where {0} is a DateTime.
        /// </summary>
        const string EntryHeaderFormat = "----- New Entry {0} -----";

        #endregion

        #region Fields

        static CoreLog myInstance = null;
        static readonly object myLock = new object();

        /// <summary>
        /// Base file name of the log
        /// </summary>
        static string baseLogFileName = string.Empty;

        /// <summary>
        /// When set, this path is used only for the size check before a write. Entries still go to
        /// the writer's own file.
        /// </summary>
        static string forcedLogPath = null;

        #endregion

        #region Events

        /// <summary>
        /// Defines a method that is going to be used for logging
        /// </summary>
        /// <param name="textWritten">Text written into the log</param>
        public delegate void LoggedEventHandler(string textWritten);

        /// <summary>
        /// Defines a method that is going to be used for full entry logging
        /// </summary>
        /// <param name="textWritten">Text written into the log</param>
        public delegate void Logged_FullEntryEventHandler(string textWritten);

        /// <summary>
        /// Occurs after an entry has been written in the log
        /// </summary>
        public event LoggedEventHandler Logged;

        /// <summary>
        /// Occurs after an entry has been written in the log.
        /// Difference from Logged event is that this one returns the full entry being written (entry date, entry prefix, entry, entry stack).
        /// </summary>
        public event Logged_FullEntryEventHandler Logged_FullEntry;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialization runs first so that its static constructor, which sets the switches and
        /// the assembly resolver, is in place before logging starts. Its failures are swallowed so
        /// that a log can still be built.
        /// </summary>
        protected CoreLog() {
            myLog = null;
            // Set before the title is read: a failure while reading the edition files logs through
            // GetInstance, which then gets this unfinished instance instead of building another.
            myInstance = this;
            
            try
            {
                Core.Initialization.Initialization.Initialize();
            }
            catch (Exception ex)
            {
            }

            string sPath = String.Empty;
            string sFullFilePathOld = String.Empty;
            string sFullFilePathNew = String.Empty;
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            //check if executing the lib with the services in themselfves, if yes, use Log folder next to executable of the service
            if (executingAssembly != null && executingAssembly.Location.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)))
            {
                myLog = new Log("*");
                string descriptivePath = Path.GetFullPath(Path.Combine(myLog.DefaultFileLogWriter.CustomLocation, ".."));
                sFullFilePathOld = myLog.DefaultFileLogWriter.FullLogFileName;
                string fileNameToCheckIfLastRunWasAsService = string.Empty;
                if (ServiceUtils.IsService(ref fileNameToCheckIfLastRunWasAsService))
                {
                    sPath = Path.Combine(Path.GetDirectoryName(executingAssembly.Location), "Log");
                    myLog.DefaultFileLogWriter.CustomLocation = sPath;
                    baseLogFileName = fileNameToCheckIfLastRunWasAsService;
                    sFullFilePathNew = myLog.DefaultFileLogWriter.FullLogFileName;
                }
            }
            //not running a service itself, but setup the service to use these! (check Privara.NET/NovaPath or other stuff...
            else
            {
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string companyFolderName = FileVersionInfo.GetVersionInfo(executingAssembly.Location).CompanyName;
                string appFolderName = AppNameUtils.GetCurrentExeTitle();
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(executingAssembly.Location);
                string appVersionFolderName = fileVersionInfo.ProductVersion;
                // Falls back to a fixed title so that both the base file name and the folder
                // segment are non-empty.
                if (string.IsNullOrWhiteSpace(appFolderName))
                {
                    appFolderName = "PRIVARA App";
                }

                if (!string.IsNullOrWhiteSpace(folderPath))
                {
                    // The path is AppData\Company\App\ProductVersion, so each product version gets
                    // its own log folder.
                    sPath = Path.Combine(folderPath, companyFolderName, appFolderName, appVersionFolderName);
                }
                else
                {
                    folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    //now use CommonApplicationData
                    if (!string.IsNullOrWhiteSpace(folderPath))
                    {
                        sPath = Path.Combine(folderPath, companyFolderName, appFolderName, appVersionFolderName);
                    }
                }

                baseLogFileName = appFolderName;
                myLog = new Log();
                string descriptivePath = Path.GetFullPath(Path.Combine(myLog.DefaultFileLogWriter.CustomLocation, ".."));
                sFullFilePathOld = myLog.DefaultFileLogWriter.FullLogFileName;
                if (!string.IsNullOrWhiteSpace(sPath))
                {
                    myLog.DefaultFileLogWriter.CustomLocation = sPath;
                }
                if (!string.IsNullOrWhiteSpace(baseLogFileName))
                {
                    myLog.DefaultFileLogWriter.BaseFileName = baseLogFileName;
                }
                sFullFilePathNew = myLog.DefaultFileLogWriter.FullLogFileName;
            }
            //this is for the case of service that was running as an application, but now the log has to be moved to somewhere else
            if (!string.IsNullOrWhiteSpace(sFullFilePathOld) && File.Exists(sFullFilePathOld) && string.Compare(sFullFilePathOld, sFullFilePathNew, false) != 0)
            {
                try
                {
                    File.Delete(sFullFilePathOld);
                }
                catch (Exception ex)
                {
                    myLog.WriteException(ex);
                }
            }

            try
            {
                // The maximum size is about 100 MB, and 50 MB is tried if the writer rejects the
                // larger value. The writer's default stays if both are rejected.
                myLog.DefaultFileLogWriter.MaxFileSize = 100000000;
            }
            catch (Exception)
            {
                try
                {
                    myLog.DefaultFileLogWriter.MaxFileSize = 50000000;
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Get singleton instance
        /// </summary>
        /// <returns>Returns application log</returns>
        public static CoreLog GetInstance()
        {
            // The lock covers construction and the choice of starting file, so concurrent first
            // callers share one instance and one base name.
            lock (myLock)
            {
                if (myInstance == null)
                {
                    myInstance = new CoreLog();
                    //get the full path for first log
                    string newBaseFileName = baseLogFileName;
                    string fullPath = myInstance.GetLogPath();
                    string filenameToWrite = Path.Combine(Path.GetDirectoryName(fullPath), string.Format(LogfileName, baseLogFileName, "1"));
                    // Resumes the highest existing numbered file. For example, if _1 to _3 exist,
                    // the loop stops at nr=4, and nr-- selects "{base}_3".
                    if (File.Exists(filenameToWrite))
                    {
                        long nr = 1;
                        while (File.Exists(Path.Combine(Path.GetDirectoryName(fullPath), string.Format(LogfileName, baseLogFileName, nr))))
                        {
                            nr++;
                        }
                        nr--;
                        newBaseFileName = string.Format(LogfileNameNoExtension, baseLogFileName, nr);
                    }
                    myInstance.myLog.DefaultFileLogWriter.BaseFileName = newBaseFileName;
                }
                
            }
            return myInstance;
        }

        /// <summary>
        /// Forces a specific log path (either a file or folder) for privara log
        /// </summary>
        /// <param name="logPath">Specified file/folder path</param>
        public static void ForceLogPath(string logPath)
        {
            forcedLogPath = logPath;
        }

        /// <summary>
        /// Returns a forced log path set for privara log
        /// </summary>
        /// <returns>Forced log path</returns>
        public static string GetForcedLogPath()
        {
            return forcedLogPath;
        }


        /// <summary>
        /// Sets a log (file and full path) to which all entries will be written
        /// </summary>
        /// <param name="log">File with full path to be set</param>
        public void SetLog(string log)
        {
            // Only the base name and the folder are taken from the path. The writer supplies its
            // own extension.
            myLog.DefaultFileLogWriter.BaseFileName = Path.GetFileNameWithoutExtension(log);
            myLog.DefaultFileLogWriter.CustomLocation = Path.GetDirectoryName(log);
        }

        /// <summary>
        /// Writes an exception entry to the application log
        /// Well formed exception information.
        /// </summary>
        /// <param name="ex">Exception to be written into log</param>
        public void WriteException(Exception ex)
        {
            // ThreadAbortException is skipped, and nothing is logged for a null exception.
            if(ex==null || ex.GetType() == typeof(ThreadAbortException))
            {
                return;
            }
            try
            {
                // Only the final line flushes, so an exception block is written with a single
                // flush.
                WriteEntry_Internal($"******************** New Exception {DateTime.Now} ********************", TraceEventType.Error, null, false);
                WriteEntry_Internal("--- Exception message: " + ex.Message, null, null, false);
                WriteEntry_Internal($"--- Exception type: {ex.GetType()}", null, null, false);
                WriteEntry_Internal("--- Exception trace: " + ex.StackTrace, null, null, false);
                if (ex.InnerException != null)
                {
                    WriteEntry_Internal($"--- Inner exception: {ex.InnerException}. Type: {ex.InnerException.GetType()}", null, null, false);
                }
                else
                {
                    WriteEntry_Internal("--- No Inner Exception", null, null, false);
                }

                WriteEntry_Internal("--- Exception source: " + ex.Source, null, null, false);
                if (ex.TargetSite != null)
                {
                    WriteEntry_Internal("--- Target Site Name: " + ex.TargetSite.Name, null, null, true);
                }
                else
                {
                    WriteEntry_Internal("--- No Source", null, null, true);
                }
            }
            catch (Exception)
            {
            }
        }

        public string BuildExceptionMessage(Exception ex)
        {
            return BuildExceptionMessage_Internal(ex);
        }

        /// <summary>
        /// The top-level call creates the builder and raises Logged_FullEntry once. Recursive calls
        /// for inner exceptions append to the same builder and return an empty string.
        /// </summary>
        private string BuildExceptionMessage_Internal(Exception ex, StringBuilder sb = null)
        {
            string finalString = string.Empty;
            if (ex != null)
            {
                bool isInnerException = true;
                try
                {
                    if (sb == null)
                    {
                        sb = new StringBuilder();
                        isInnerException = false;
                    }

                    if (isInnerException)
                    {
                        sb.AppendLine($"--- Inner exception ({ex.GetType().Name}): {DateTime.Now}");
                    }
                    else
                    {
                        sb.AppendLine($"******************** New Exception ({ex.GetType().Name}) {DateTime.Now} ********************");
                    }
                    if (!string.IsNullOrWhiteSpace(ex.Message))
                    {
                        sb.AppendLine("--- Exception message: " + ex.Message);
                    }
                    if (!string.IsNullOrWhiteSpace(ex.StackTrace))
                    {
                        sb.AppendLine("--- Exception trace: " + ex.StackTrace);
                    }

                    if (ex.InnerException != null)
                    {
                        BuildExceptionMessage_Internal(ex.InnerException, sb);
                    }

                    if (!string.IsNullOrWhiteSpace(ex.Source))
                    {
                        sb.AppendLine("--- Exception source: " + ex.Source);
                    }

                    if (ex.TargetSite != null)
                    {
                        sb.AppendLine("--- Target Site Name: " + ex.TargetSite.Name);
                    }
                }
                catch(Exception)
                {
                    //nothing to do
                }
                finally
                {
                    // This runs in finally, so a partially built message is still returned and
                    // raised even if appending threw.
                    if (!isInnerException)
                    {
                        finalString = sb.ToString();
                        Logged_FullEntry?.Invoke(finalString);
                    }
                }
            }

            return finalString;
        }


        /// <summary>
        /// Writes an exception entry to the application log
        /// Well formed exception information for processor framework.
        /// </summary>
        /// <param name="assemblyTitle">Assembly name</param>
        /// <param name="ex">Exception</param>
        public void WriteException(string assemblyTitle, Exception ex)
        {
            WriteException(null, assemblyTitle, ex);
        }

        /// <summary>
        /// Writes an exception entry to the application log
        /// Well formed exception information for processor framework.
        /// </summary>
        /// <param name="docId">DocId to be added</param>
        /// <param name="assemblyTitle">Assembly name</param>
        /// <param name="ex">Exception</param>
        public void WriteException(long? docId, string assemblyTitle, Exception ex)
        {
            string docIdstr = String.Empty;
            if (docId != null)
            {
                docIdstr = $"for docId '{docId.Value}' ";
            }
            // ex must not be null. The message dereferences it before WriteException would skip
            // nulls.
            WriteEntry($"********** Exception " + docIdstr + "in processor '" + assemblyTitle + "': ********** '" + ex.Message + "' @ '" + ex.StackTrace + "'");
            WriteException(ex);
        }

        /// <summary>
        /// Writes a well-formated entry to the log with methodName and size.
        /// </summary>
        /// <param name="ex">Exception to be written into log</param>
        /// <param name="methodName">Method to be put in entry for logging</param>
        /// <param name="assemblyTitle">Assembly title to be put in entry for logging</param>
        public void WriteProcessorComponentEntry(Exception ex, string methodName, string assemblyTitle)
        {
            DateTime oDate = DateTime.Now;
            string sEntry = "********** New entry: Error in '" + methodName + "' at '" + assemblyTitle + "'. Exception msg: '" + ex.Message + "' **********";
            WriteEntry_Internal(sEntry, null, null, true);
        }

        /// <summary>
        /// Writes an entry to the application log
        /// </summary>
        /// <param name="entry">Log's entry</param>
        public void WriteEntry(string entry)
        {
            WriteEntry(entry, null);
        }

        /// <summary>
        /// Writes an entry to the application log
        /// </summary>
        /// <param name="entry">Log's entry</param>
        /// <param name="id">ID of the entry</param>
        public void WriteEntry(string entry, int? id = null)
        {
            if (!String.IsNullOrWhiteSpace(entry))
            {
                string sEntry = $"{DateTime.Now}: {entry}";
                WriteEntry_Internal(sEntry, null, id, true);
            }
        }

        /// <summary>
        /// Writes an entry to the application log
        /// </summary>
        /// <param name="entry">Log's entry</param>
        /// <param name="traceEventType">Trace event type</param>
        /// <param name="id">ID of the entry</param>
        public void WriteEntry(string entry, TraceEventType traceEventType, int? id = null)
        {
            if (!String.IsNullOrWhiteSpace(entry))
            {
                string sEntry = $"{DateTime.Now}: {entry}";
                WriteEntry_Internal(sEntry, traceEventType, id, true);
            }
        }
        /// <summary>
        /// Writes an entry to the log with a specified type and id (for log file formating)
        /// It overwrites the entry being written.
        /// </summary>
        /// <param name="entry">Entry to be written</param>
        /// <param name="traceEventType">Type of the message</param>
        /// <param name="id">If of the message</param>
        /// <param name="flush">Indicates if it is necessary to flush (important for services)</param>
        protected static void WriteEntry(string entry, TraceEventType? traceEventType = null, int? id = null, bool flush = false)
        {
            GetInstance().WriteEntry_Internal(entry, traceEventType, id, flush);
        }

        /// <summary>
        /// Reads the full log file
        /// </summary>
        /// <param name="errorMsg">Error message</param>
        /// <returns>Returns the full log file as string</returns>
        public string ReadFullLog(ref string errorMsg)
        {
            string sLogText = string.Empty;
            try
            {
                // Reading uses FileShare.ReadWrite so that the file can be read while the log
                // writer holds it open.
                if (File.Exists(myInstance.GetLogPath()))
                {
                    lock (myLock)
                    {
                        using (StreamReader sr = new StreamReader(new FileStream(myInstance.GetLogPath(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        {
                            sLogText = sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                WriteException(exc);
                errorMsg = exc.Message;
            }

            return sLogText;
        }

        /// <summary>
        /// Writes an entry to the log with a specified type and id (for log file formating)
        /// </summary>
        /// <param name="entry">Entry to be written</param>
        /// <param name="traceEventType">Type of the message</param>
        /// <param name="id">If of the message</param>
        /// <param name="flush">Indicates if it is necessary to flush (important for services)</param>
        protected internal void WriteEntry_Internal(string entry, TraceEventType? traceEventType = null, int? id = null, bool flush = false)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(entry))
                {
                    return;
                }

                // All file-size checks and writes are serialized on the same lock that GetInstance
                // uses.
                lock (myLock)
                {
                    FileInfo fiFileInfo = new FileInfo(forcedLogPath ?? myInstance.GetLogPath());

                    //entry bigger than maximum log size
                    if (entry.Length >= myInstance.myLog.DefaultFileLogWriter.MaxFileSize)
                    {
                        int i = 0;
                        StringBuilder sb = new StringBuilder();
                        for (; i < myInstance.myLog.DefaultFileLogWriter.MaxFileSize; i++)
                        {
                            sb.Append(entry[i]);
                        }
                        entry = sb.ToString();
                        sb.Clear();
                        sb = null;
                    }

                    //if file size too big
                    if (fiFileInfo.Exists && fiFileInfo.Length + entry.Length >= myInstance.myLog.DefaultFileLogWriter.MaxFileSize)
                    {
                        long i = 1;
                        if (File.Exists(Path.Combine(Path.GetDirectoryName(myInstance.GetLogPath()), string.Format(LogfileName, baseLogFileName, i))))
                        {
                            while (File.Exists(Path.Combine(Path.GetDirectoryName(myInstance.GetLogPath()), string.Format(LogfileName, baseLogFileName, i))))
                            {
                                i++;
                            }
                            myInstance.myLog.DefaultFileLogWriter.BaseFileName = string.Format(LogfileNameNoExtension, baseLogFileName, i);
                        }
                        else
                        {
                            myInstance.myLog.DefaultFileLogWriter.BaseFileName = string.Format(LogfileNameNoExtension, baseLogFileName, i);
                        }
                    }

                    // An id without a type is written as Information, because the writer overload
                    // that takes an id also requires a type.
                    if (traceEventType != null)
                    {
                        if (id != null)
                        {
                            myLog.WriteEntry(entry, (TraceEventType) traceEventType, (int) id);
                        }
                        else
                        {
                            myLog.WriteEntry(entry, (TraceEventType) traceEventType);
                        }
                    }
                    else
                    {
                        if (id != null)
                        {
                            myLog.WriteEntry(entry, TraceEventType.Information, (int) id);
                        }
                        else
                        {
                            myLog.WriteEntry(entry);
                        }
                    }
                    // Subscribers are called inside the lock, so a slow or logging handler blocks
                    // every writer. Any exception from a handler or a write is swallowed.
                    Logged?.Invoke(entry);

                    if (flush)
                    {
                        Flush();
                    }
                }
            }
            catch(Exception ex)
            {
            }
        }

        public void WriteCustomEntry(string entry)
        {
            if (!String.IsNullOrWhiteSpace(entry))
            {
                string sEntry = $"{DateTime.Now}: {entry}";
                WriteEntry_Internal(sEntry, null, null, true);
            }
        }


        /// <summary>
        /// Forces flushing of the log writer
        /// </summary>
        public void Flush()
        {
            myLog.DefaultFileLogWriter.Flush();
        }

        /// <summary>
        /// Returns the path of the application log
        /// </summary>
        /// <returns>Returns application's log getFullPath of the file</returns>
        public string GetLogPath()
        {
            return myLog.DefaultFileLogWriter?.FullLogFileName;
        }

        /// <summary>
        /// Tries to open the log file with the default application. If it fails tries to open as text file with Notepad.exe.
        /// </summary>
        /// <param name="errorMessage">Contains the exception that has occurred. If an exception occurred return tue.</param>
        /// <returns>Returns true if everything passed successfully.</returns>
        public bool OpenLogFile(ref string errorMessage)
        {
            bool bOk = false;
            string sPath = GetLogPath();
            try
            {
                if (!File.Exists(sPath))
                {
                    errorMessage = "The log file does not exist.";
                    return false;
                }
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = sPath;
                info.UseShellExecute = true;
                Process.Start(info);
                bOk = true;
            }
            catch (Exception exc1)
            {
                try
                {
                    FileInfo fInfo = new FileInfo(sPath);
                    ProcessStartInfo info2 = new ProcessStartInfo();
                    info2.FileName = @"C:\Windows\System32\notepad.exe";
                    info2.Arguments = "\"" + sPath + "\"";
                    info2.UseShellExecute = false;
                    Process.Start(info2);
                    bOk = true;
                }
                catch (Exception exc2)
                {
                    if(myLog != null)
                    {
                        myLog?.WriteException(exc2);
                    }
                }

                if (exc1 != null && myLog != null)
                {
                    myLog?.WriteException(exc1);
                }

                if (!bOk)
                {
                    errorMessage = string.Format(Core.Properties.Resources.CANNOT_OPEN_LOG_FILE_FORMAT, myLog.DefaultFileLogWriter.FullLogFileName);
                }
            }

            return bOk;
        }

        /// <summary>
        /// Logs database connection to the log.
        /// </summary>
        public void LogDatabaseConnection(string dbName, string dbType)
        {
            string sExeTitle = AppNameUtils.GetCurrentExeTitle();
            System.Reflection.Assembly logAssembly = AppNameUtils.GetPrivaraAssemblyFromStackTrace();
            FileVersionInfo versionInfo = null;
            string sAssemblyVersionString = string.Empty;
            if (logAssembly != null)
            {
                sAssemblyVersionString = logAssembly.GetName().Version.ToString();
                versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(logAssembly.Location);
            }
            WriteEntry("***************************************************************");
            WriteEntry("***************** CONNECTING TO DATABASE **********************");
            WriteEntry("********* EXECUTABLE : " + sExeTitle + " **********************");
            WriteEntry("********* PLATFORM : " + ArchitectureUtils.GetArchitecture() + " **********************");
            if( versionInfo != null )
            {
                WriteEntry("********* VERSION : " + versionInfo.ProductVersion + " (" + sAssemblyVersionString + ") **********************");
            }
            WriteEntry("********* DB FILE EXTENSION: " + Path.GetExtension(dbName) + " **********************");
            WriteEntry("********* DB TYPE: " + dbType + " **********************");
            WriteEntry("***************************************************************");
        }

        public void LogOpenCloseConnection(string actionStatus, string connectionName, string connectionType)
        {
            WriteEntry("***************************************************************");
            WriteEntry("***************** ACTION : " + actionStatus + " CONNECTION **********************");
            WriteEntry("********* CONNECTION NAME : " + connectionName + " **********************");
            WriteEntry("********* TYPE : " + connectionType + " **********************");
            WriteEntry("***************************************************************");
        }
    }
}
