namespace Privara.Windows
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;

    internal static class WindowIconHelper
    {
        #region dll import

        const int GWL_EXSTYLE = -20;
        const int WS_EX_DLGMODALFRAME = 0x0001;
        const int SWP_NOSIZE = 0x0001;
        const int SWP_NOMOVE = 0x0002;
        const int SWP_NOZORDER = 0x0004;
        const int SWP_FRAMECHANGED = 0x0020;
        const uint WM_SETICON = 0x0080;

        /// <summary>
        /// Get window long
        /// </summary>
        /// <param name="hwnd">The hwnd</param>
        /// <param name="index">The index</param>
        /// <returns>Result</returns>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        /// <summary>
        /// Set window long
        /// </summary>
        /// <param name="hwnd">The hwind</param>
        /// <param name="index">The index</param>
        /// <param name="newStyle">The new style</param>
        /// <returns>Result</returns>
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

        /// <summary>
        /// Sets the window position
        /// </summary>
        /// <param name="hwnd">The hwnd</param>
        /// <param name="hwndInsertAfter">Insert after</param>
        /// <param name="x">Position X</param>
        /// <param name="y">Position Y</param>
        /// <param name="width">Width length</param>
        /// <param name="height">Height length</param>
        /// <param name="flags">The flags</param>
        /// <returns>Result</returns>
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int width, int height, uint flags);

        /// <summary>
        /// Sends a message
        /// </summary>
        /// <param name="hwnd">The hwnd</param>
        /// <param name="msg">The message</param>
        /// <param name="wParam">W param</param>
        /// <param name="lParam">L param</param>
        /// <returns>Result</returns>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        #endregion

        /// <summary>
        /// Removes the icon.
        /// </summary>
        /// <param name="window">The window.</param>
        public static void RemoveIcon(Window window)
        {
            // The handle is zero until the window's source is initialized, so callers must wait
            // for SourceInitialized.
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;
            int exstyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            // The dialog-modal-frame extended style drops the system icon from the title bar.
            SetWindowLong(hwnd, GWL_EXSTYLE, exstyle | WS_EX_DLGMODALFRAME);
            // Frame style changes take effect only after SWP_FRAMECHANGED. The other flags keep
            // the position, size and z-order.
            SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_FRAMECHANGED);
        }
    }
}
