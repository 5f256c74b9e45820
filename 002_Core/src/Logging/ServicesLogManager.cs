using System;
using System.IO;
using System.Reflection;
using NLog;

namespace Core.Logging
{
    /// <summary>
    /// Mirrors every CoreLog entry into NLog, but only when an nlog.config file sits next to this
    /// assembly.
    /// </summary>
    public class ServicesLogManager
    {
        #region Fields
        private const string logTarget = "logfile";
        private const string nLogConfig = "nlog.config";
        #endregion

        #region Properties
        /// <summary>
        /// The logger object to access NLog stuff.
        /// </summary>
        private static readonly Lazy<ILogger> _logger = new Lazy<ILogger>(() => { return NLog.LogManager.GetCurrentClassLogger(); });
        private static ILogger Logger { get { return _logger.Value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// This is the main consturctor which should be passed along to the
        /// derrived managers.
        /// </summary>
        public ServicesLogManager()
        {
            string folderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string configFilePath = Path.Combine(folderPath, nLogConfig);

            // Without the config file there is no subscription, so nothing is forwarded.
            if(File.Exists(configFilePath))
            {
                NLog.LogManager.LoadConfiguration(configFilePath);
                // Each new instance adds another handler to the singleton, so every entry is
                // forwarded once per instance created.
                CoreLog.GetInstance().Logged += new CoreLog.LoggedEventHandler(LoggerManager_Logged);
            }
        }

        #endregion

        #region methods

        private void LoggerManager_Logged(string textWritten)
        {
            // Every forwarded entry is sent at Error level, whatever its original trace type.
            LogError(textWritten);
        }

        /// <summary>
        /// Writes a debug-level message to the log.
        /// </summary>
        /// <param name="message">
        /// The message to be logged.
        /// </param>
        private void LogDebug(string message)
        {
            // Locks on the shared logger instance, so calls from all instances are serialized.
            lock (Logger)
            {
                Logger.Debug(message);
            }
        }

        /// <summary>
        /// Writes an error-level message to the log.
        /// </summary>
        /// <param name="message">
        /// The message to be logged.
        /// </param>
        private void LogError(string message)
        {
            lock (Logger)
            {
                Logger.Error(message);
            }
        }

        /// <summary>
        /// Writes an info-level message to the log.
        /// </summary>
        /// <param name="message">
        /// The message to be logged.
        /// </param>
        private void LogInfo(string message)
        {
            lock (Logger)
            {
                Logger.Info(message);
            }
        }

        /// <summary>
        /// Logs at Warn level.
        /// </summary>
        /// <param name="message">
        /// The message to be logged.
        /// </param>
        private void LogWarn(string message)
        {
            lock (Logger)
            {
                Logger.Warn(message);
            }
        }

        #endregion
    }
}
