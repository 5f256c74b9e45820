/*
 * Forwards progress reports from any caller to every subscriber of one static event.
 */
using System;

namespace Core
{
    public class ProgressManager
    {
        public static event Action<ProgressInfo> ProgressUpdated;

        /// <summary>
        /// Handlers run synchronously on the caller's thread; with no subscribers, the report is
        /// dropped.
        /// </summary>
        public static void UpdateProgress(ProgressInfo progress)
        {
            if (ProgressUpdated != null)
                ProgressUpdated(progress);
        }
    }
}
