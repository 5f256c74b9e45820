/*
 * Turns a machine-wide test mode on and off through the presence of an empty marker file named
 * TestRunning.txt in the common application data folder. Enabling creates the file, disabling
 * deletes it, and ApplicationGraphicalTestingMode only checks whether it exists, so the mode
 * persists across restarts and is seen by every process that reads that folder.
 */
using System;
using System.IO;

namespace Core
{
    public class UITestingEnabler
    {
        #region Constants

        private const string testModeConfigure = "TestRunning.txt";

        #endregion

        #region Public members

        /// <summary>
        /// Call in order to enable the test graphic mode for testing using Tricentis mechanism
        /// </summary>
        public static void EnableGraphicalTestsMode()
        {
            string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

            if (string.IsNullOrWhiteSpace(commonAppData) == false)
            {
                try
                {
                    // File.Create truncates an existing marker to empty, so enabling twice is
                    // harmless; closing the returned stream releases the handle so the file can
                    // later be deleted. Any failure, such as missing write permission, is
                    // swallowed and leaves the mode off.
                    File.Create(Path.Combine(commonAppData, UITestingEnabler.testModeConfigure))?.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Call to disable the graphic testing mode.
        /// </summary>
        public static void DisableGraphicalTestsMode()
        {
            string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            if (string.IsNullOrWhiteSpace(commonAppData))
            {
                return;
            }

            string filePath = Path.Combine(commonAppData, UITestingEnabler.testModeConfigure);

            if (string.IsNullOrWhiteSpace(filePath) == false)
            {
                // A missing file means the mode is already off, and delete failures are ignored,
                // so the file may remain and the mode stay on.
                if (File.Exists(filePath))
                {
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves if the application is in graphic test mode.
        /// </summary>
        /// <returns>Retrieves True if the application is in graphic test mode, False otherwise.</returns>
        public static bool ApplicationGraphicalTestingMode()
        {
            bool testModeFileExists = false;
            string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            if (string.IsNullOrWhiteSpace(commonAppData) == false)
            {
                string filePath = Path.Combine(commonAppData, UITestingEnabler.testModeConfigure);

                if (string.IsNullOrWhiteSpace(filePath) == false)
                {
                    testModeFileExists = File.Exists(filePath);
                }
            }

            return testModeFileExists;
        }
        #endregion
    }
}
