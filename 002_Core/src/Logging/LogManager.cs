using System;
using Core.ServiceProviders;

namespace Core.Logging
{
    /// <summary>
    /// Provides framework's log management services
    /// </summary>
    public class FileLogService : ILogServiceProvider
    {
        /// <summary>
        /// Converts an exception into a well formatted message
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <returns>Returns a well formatted exception message</returns>
        public string BuildMessage(Exception ex)
        {
            return LogManager.BuildExceptionMessage(ex);
        }

        /// <summary>
        /// Write entry to the log
        /// </summary>
        /// <param name="entry">Message to append</param>
        public void WriteEntry(string entry)
        {
            LogManager.WriteEntryToLog(entry);
        }

        /// <summary>
        /// Write exception to the log
        /// </summary>
        /// <param name="ex">Exception to append</param>
        public void WriteException(Exception ex)
        {
            LogManager.WriteExceptionToLog(ex);
        }

        /// <summary>
        /// Write database connection to the log
        /// </summary>
        /// <param name="dbName">Database connection</param>
        /// <param name="dbType">Database connection type</param>
        public void WriteDatabaseConnection(string dbName, string dbType)
        {
            LogManager.LogDatabaseConnection(dbName, dbType);
        }

        /// <summary>
        /// Write open/close connection to the log
        /// </summary>
        /// <param name="actionStatus">Action status (open/close)</param>
        /// <param name="connectionName">Connection name</param>
        /// <param name="connectionType">Connection type</param>
        public void WriteOpenCloseConnection(string actionStatus, string connectionName, string connectionType)
        {
            LogManager.LogOpenCloseConnection(actionStatus, connectionName, connectionType);
        }
    }

    /// <summary>
    /// Provides framework's log management services
    /// </summary>
    public sealed class LogManager : ILogServiceProvider
    {
        #region Public methods

        /// <summary>
        /// Opens a logfile to check
        /// </summary>
        public static void OpenLogFile(ref string errorMessage)
        {
            // Clears errorMessage first, so a stale message is not left behind when opening
            // succeeds.
            errorMessage = string.Empty;
            CoreLog.GetInstance().OpenLogFile(ref errorMessage);
        }

        /// <summary>
        /// Writes a new exception entry to log
        /// </summary>
        /// <param name="ex">Exception to log</param>
        public static void WriteExceptionToLog(Exception ex)
        {
            CoreLog.GetInstance().WriteException(ex);
        }

        /// <summary>
        /// Writes a new entry to log
        /// </summary>
        /// <param name="entry">Entry to log</param>
        public static void WriteEntryToLog(string entry)
        {
            CoreLog.GetInstance().WriteEntry(entry);
        }

        /// <summary>
        /// Converts an exception into a formatted log entry
        /// </summary>
        /// <param name="ex">Exception to format</param>
        /// <returns>Returns a formatted log entry /string</returns>
        public static string BuildExceptionMessage(Exception ex)
        {
            return CoreLog.GetInstance().BuildExceptionMessage(ex);
        }

        /// <summary>
        /// Adds database connection status to the log
        /// </summary>
        /// <param name="dbName">Database connection</param>
        /// <param name="dbType">Database connection type</param>
        public static void LogDatabaseConnection(string dbName, string dbType)
        {
            CoreLog.GetInstance().LogDatabaseConnection(dbName, dbType);
        }

        /// <summary>
        /// Write open/close database connection status to log
        /// </summary>
        /// <param name="actionStatus">Action status (open/close)</param>
        /// <param name="connectionName">Connection name</param>
        /// <param name="connectionType">Connection type</param>
        public static void LogOpenCloseConnection(string actionStatus, string connectionName, string connectionType)
        {
            CoreLog.GetInstance().LogOpenCloseConnection(actionStatus, connectionName, connectionType);
        }
        #endregion

        /// <summary>
        /// Instance members just call the static helpers, so an instance of this class carries no
        /// state of its own.
        /// </summary>
        public string BuildMessage(Exception ex)
        {
            return BuildExceptionMessage(ex);
        }

        public void WriteEntry(string entry)
        {
            WriteEntryToLog(entry);
        }

        public void WriteException(Exception ex)
        {
            WriteExceptionToLog(ex);
        }

        public void WriteDatabaseConnection(string dbName, string dbType)
        {
            LogDatabaseConnection(dbName, dbType);
        }

        public void WriteOpenCloseConnection(string actionStatus, string connectionName, string connectionType)
        {
            LogOpenCloseConnection(actionStatus, connectionName, connectionType);
        }
    }

}
