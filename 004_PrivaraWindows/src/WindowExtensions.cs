namespace Privara.Windows
{
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Interop;

    public static class WindowExtensions
    {
        /// <summary>
        /// Sets the owner.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <param name="ownerForm">The owner form.</param>
        public static void SetOwner(this Window window, Form ownerForm)
        {
            // A null window or form makes the call do nothing.
            if (window != null && ownerForm != null)
            {
                System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(window);
                // A WinForms form can't be a WPF Owner, so the form's HWND is set as the native
                // owner instead.
                helper.Owner = ownerForm.Handle;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
        }

        /// <summary>
        /// Removes the icon.
        /// </summary>
        /// <param name="window">The window.</param>
        public static void RemoveIcon(this Window window)
        {
            WindowIconHelper.RemoveIcon(window);
        }
    }
}
