using System;
using System.Windows.Forms;

namespace Core.GUI.FolderSelectDialog
{
    /// <summary>
    /// Provides a wrapper class for using WPF dialogs with the forms IWin32Window.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        /// <summary>
        /// Gets the Win32 Window handle.
        /// </summary>
        public IntPtr Handle
        {
            get { return _hwnd; }
        }

        private IntPtr _hwnd;

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="handle">Win32 Window handle.</param>
        public WindowWrapper(IntPtr handle)
        {
            // The handle is kept as given and never checked. It must stay valid for as long as a
            // dialog uses this wrapper as its owner.
            _hwnd = handle;
        }

    }
}
