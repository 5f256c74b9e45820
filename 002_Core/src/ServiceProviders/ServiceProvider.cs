/*
 * Service contracts for toast notifications, logging and progress reporting, with a toolkit that
 * bundles the log and progress services.
 */
using System;
using System.Windows.Threading;
using Core.Logging;
using System.Windows;

namespace Core.ServiceProviders
{
    public enum ToastIconKind
    {
        Info,
        Warning,
        Error,
        None
    }

    public interface IToastServiceProvider
    {
        /// <summary>
        /// The overloads go from fully specified down to message only. The shorter ones leave icon
        /// and duration to the implementation.
        /// </summary>
        void ShowToast(string message, ToastIconKind icon, int durationInSec);
        void ShowToast(string message, ToastIconKind icon);
        void ShowToast(string message);
        void HideToast();
    }

    public interface ILogServiceProvider
    {
        string BuildMessage(Exception ex);
        void WriteEntry(string entry);
        void WriteException(Exception ex);
        /// <summary>
        /// Records which database was used and its type, kept separate from general entries.
        /// </summary>
        void WriteDatabaseConnection(string dbName, string dbType);
        void WriteOpenCloseConnection(string actionStatus, string connectionName, string connectionType);
    }

    public interface IServiceToolkit
    {
        ILogServiceProvider LogService { get; }
        /// <summary>
        /// Progress text is pushed through IProgress&lt;string&gt;.Report, so callers need not know
        /// how it is shown.
        /// </summary>
        IProgress<string> ProgressService { get; }

    }
}
