namespace Core.XML
{
    using Core.Enums;

    /// <summary>
    /// Resolves the setting file names based on the appName value set in configuration.
    /// </summary>
    public class SettingsFileResolver
    {
        #region Constants

        /// <summary>
        /// The SES server app name constant.
        /// </summary>
        private const string SESSERVER_APPNAME = "SESServer";

        /// <summary>
        /// The SES app name constant.
        /// </summary>
        private const string SES_APPNAME = "ENGINEERINGStudio??";

        /// <summary>
        /// The KM manager app name constant.
        /// </summary>
        private const string KM_APPNAME = "KM";
        
        /// <summary>
        /// The MIGRATION manager app name constant.
        /// </summary>
        private const string MIGRATION_APPNAME = "MigrationTool";

        /// <summary>
        /// The PROXYMANAGER_APPNAME manager app name constant.
        /// </summary>
        private const string PROXYMANAGER_APPNAME = "ProxyManager";

        #endregion

        #region Methods
        /// <summary>
        /// Gets the application name by app name. This should only be used for the mui.
        /// </summary>
        /// <param name="isKM">Is the current application the KM manager?</param>
        /// <param name="isMigration">Is the current application a migration?</param>
        /// <param name="isProxyManager">True if the app is proxy manager.</param>
        /// <returns>The app name constant.</returns>
        public static string GetAppName(bool isKM = false, bool isMigration = false, bool isProxyManager = false)
        {
            // The result.
            string appName = null;

            // Check for KM first.
            if (isKM)
            {
                // KM wins over the other flags, so passing both isKM and isMigration gives the KM
                // name.
                appName = KM_APPNAME;
            }

            // Check for migration.
            else if (isMigration)
            {
                appName = MIGRATION_APPNAME;
            }
            else if (isProxyManager)
            {
                appName = PROXYMANAGER_APPNAME;
            }

            // Null when no flag is set. The SES constant is never returned from either overload.
            return appName;
        }

        /// <summary>
        /// Gets the application name for the identifier.
        /// </summary>
        /// <param name="appId">The application identifier.</param>
        /// <returns>The name of the app.</returns>
        public static string GetAppName(RQSApp appId)
        {
            // Stays null for any value other than the two cases handled, so callers must expect
            // null.
            string result = null;
            switch (appId)
            {
                case RQSApp.KM:
                    // Goes through the flag overload so the KM name comes from a single place.
                    result = GetAppName(true);
                    break;
                case RQSApp.RQSServer:
                    result = SESSERVER_APPNAME;
                    break;
            }

            return result;
        }

        #endregion
    }
}
