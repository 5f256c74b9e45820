using Core.Utils;
using System.Drawing;
using System.Reflection;

namespace Core.GUI.Icons
{
    /// <summary>
    /// Gets and sets the icon of the current executable.
    /// </summary>
    public static class AppIconUtils
    {
        #region Private Getter Vars
        /// <summary>
        /// Cached for the process; the first successful lookup wins until SetCurrentExeIcon
        /// replaces it.
        /// </summary>
        private static Icon _icon = null;
        private static readonly object lockObject = new object();
        #endregion Private Getter Vars
        #region Off to MainWindow, shows icon
        /// <summary>
        /// This gets the exe icon from the entry assmbly.
        /// </summary>
        /// <returns></returns>
        public static Icon GetCurrentExeIcon()
        {
            // Double-checked lock so the icon is extracted only once when several threads ask
            // first.
            if (_icon == null)
            {
                lock (lockObject)
                {
                    if (_icon == null)
                    {
                        // The assembly found from the stack trace is tried first, then the entry
                        // assembly, then this one.
                        Assembly asm = AppNameUtils.GetPrivaraAssemblyFromStackTrace();
                        if (asm == null)
                        {
                            asm = Assembly.GetEntryAssembly();
                        }
                        if (asm == null)
                        {
                            asm = Assembly.GetExecutingAssembly();
                        }
                        if (asm != null && !string.IsNullOrEmpty(asm.Location))
                        {
                            // An empty Location, as for an assembly loaded from bytes, skips
                            // extraction; null is then cached again and retried on the next
                            // call.
                            _icon = Icon.ExtractAssociatedIcon(asm.Location);
                        }
                    }
                }
            }

            return _icon;
        }
        /// <summary>
        /// Ensures that it is initialized with the getter
        /// </summary>
        /// <param name="icon"></param>
        public static void SetCurrentExeIcon(Icon icon)
        {
            lock (lockObject)
            {
                _icon = icon;
            }
        }
        #endregion Off to MainWindow, shows icon
    }
}
