using System.Runtime.InteropServices;


namespace Core.OsManagementFunctions
{
    /// <summary>
    /// Closes top-level windows found by class name and title through user32. Handles are carried
    /// as 32-bit ints, and a result of zero or less from FindWindow is read as "not found".
    /// </summary>
    public class WindowManager
    {
        #region Win API

        /// <summary>
        /// WM_SYSCOMMAND (274, which is 0x0112) with SC_CLOSE asks the window to close as if its
        /// system-menu Close were chosen, so the window may still prompt or refuse.
        /// </summary>
        private const int WM_SYSCOMMAND = 274;
        private const int SC_CLOSE = 0xf060;

        #endregion

        #region Private Methods

        /// <summary>
        /// The class's finder.
        /// </summary>
        /// <param name="lpClassName">Name of the class.</param>
        /// <param name="lpWindowName">Name of the window.</param>
        /// <returns>The handler of the class window</returns>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern int FindWindow([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpClassName,
            [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpWindowName);

        /// <summary>
        /// The windows message sending method.
        /// </summary>
        /// <param name="hWnd">The window to receive the message.</param>
        /// <param name="Msg">The message (event type) to be sent.</param>
        /// <param name="wParam">An argument to be send with the message.</param>
        /// <param name="lParam">An argument to be send with the message.</param>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Close a window using its handler.
        /// </summary>
        /// <param name="iHandle">The window handler.</param>
        /// <returns>-1 if operation was not susccessful.</returns>
        private static int CloseWindow(int iHandle)
        {
            int iRetValue = -1;
            // Zero or a negative handle is never sent a message, so the method returns -1 without
            // calling user32.
            if (iHandle > 0)
            {
                // SendMessage blocks until the target window has processed the message, so a
                // window that hangs also stalls the caller.
                iRetValue = SendMessage(iHandle, WM_SYSCOMMAND, SC_CLOSE, 0);
            }
            return iRetValue;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Close a window using its class name and window name.
        /// </summary>
        /// <param name="className">The class name of the window.</param>
        /// <param name="windowName">The window name of the window.</param>
        public static bool CloseWindow(string className, string windowName)
        {
            bool bRet = false;
            // Both names are passed by reference as VB strings, so they must be non-null strings
            // for the marshaller to build the buffers.
            int iHandle = FindWindow(ref className, ref windowName);
            if (iHandle > 0)
            {
                // Success only means SendMessage did not return -1. It does not prove the window
                // actually closed.
                bRet = (CloseWindow(iHandle) != -1);
            }
            return bRet;
        }
        #endregion
    }
}
