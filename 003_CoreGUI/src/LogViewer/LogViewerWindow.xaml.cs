/*
 * A dialog window that shows a log through LogViewerViewModel, with entry points for a generic
 * titled log, the last-execution output log and all output logs. Each entry point passes the
 * title, item name, log and warning to the view model and sets placement. An explicit owner
 * centres the window on that owner; otherwise it is centred on screen. The constructor first tries
 * to give the window whichever application window is active as its owner.
 */
namespace Core.GUI.LogViewer
{
    using Core.GUI.Extensions;
    using System.Linq;
    using System.Windows;

    public partial class LogViewerWindow : Window
    {
        /// <summary>Binds the dialog to the current WPF application window when one is active.</summary>
        private static void TrySetOwnerOrCenterScreen(Window window, DependencyObject sender)
        {
            // With no active window the dialog is centred on screen. Otherwise it is centred on
            // the owner, and TrySetOwner is asked to make the sender that owner.
            if (window == null)
                return;

            if (sender == null)
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                return;
            }

            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            WindowExtensions.TrySetOwner(window, sender, null, true);
        }

        private static void TrySetOwnerOrCenterScreen(Window window)
        {
            TrySetOwnerOrCenterScreen(window, GetActiveWindow());
        }

        private static Window GetActiveWindow()
        {
            Window activeWindow = null;
            try
            {
                // When no WPF Application object exists, Application.Current is null, and the
                // catch below also covers that case.
                activeWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(w => w.IsActive);
            }
            catch
            {
                // Use no owner when the WPF message loop has not yet established an active window.
            }

            return activeWindow;
        }

        public LogViewerWindow()
        {
            InitializeComponent();
            TrySetOwnerOrCenterScreen(this);
        }

        /// <summary>
        /// Shows the item row and passes no owner, so the window ends up centred on screen.
        /// </summary>
        public bool Init_Generic(string windowsTitle, string itemLabel, string itemName, string log, string warningMessage)
        {
            return Init_Generic(windowsTitle, true, itemLabel, itemName, log, warningMessage);
        }

        public bool Init_Generic(string windowsTitle, bool showItem, string itemLabel, string itemName, string log, string warningMessage, Window owner = null)
        {
            this.ViewModel.Initialize(windowsTitle, itemName, log, warningMessage);
            this.ViewModel.AttributeLabel = itemLabel;
            this.ViewModel.ItemIsVisible = showItem;
            // Runs after the constructor's placement, so a null owner switches the startup
            // location back to CenterScreen. An owner set in the constructor from the active
            // window is kept.
            this.ManageOwner(owner);

            return true;
        }

        public bool Init_ForLastExecutionOutputLog(string interoperabilityName, string log, string warningMessage, Window owner)
        {
            return Init(
                LogViewerResources.LastExecutionOutputLog_WindowTitle,
                interoperabilityName,
                log,
                warningMessage,
                owner);
        }

        public bool Init_ForAllOutputLogs(string interoperabilityName, string log, string warningMessage, Window owner)
        {
            return Init(
                LogViewerResources.AllOutputLogs_WindowTitle,
                interoperabilityName,
                log,
                warningMessage,
                owner);
        }

        /// <summary>
        /// Shared by both output-log entry points. It fixes the item label to the
        /// interoperability-name resource, and it always returns true.
        /// </summary>
        private bool Init(string windowTitle, string interoperabilityName, string log, string warningMessage, Window owner)
        {
            this.ManageOwner(owner);

            this.ViewModel.Initialize(windowTitle, interoperabilityName, log, warningMessage);
            this.ViewModel.AttributeLabel = LogViewerResources.ConnLevelInteroperabilityName_Label;

            return true;
        }

        private void ManageOwner(Window owner)
        {
            if (owner != null)
            {
                this.Owner = owner;
                this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                return;
            }

            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Blocks until the window closes and returns its dialog result. The item row is hidden and
        /// no label or item name is given.
        /// </summary>
        public static bool? ShowDialog(string windowsTitle, string message, string warningMessage = null, Window owner = null)
        {
            var window = new LogViewerWindow();
            window.Init_Generic(windowsTitle, false, null, null, message, warningMessage, owner);
            return window.ShowDialog();
        }
    }
}
