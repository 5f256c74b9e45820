namespace Privara.Windows
{
    using System;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;
    using System.Drawing;

    /// <summary>
    /// Interaction logic for CheckMessageBoxWindow.xaml
    /// </summary>
    public partial class CheckMessageBoxWindow : Window
    {
        /// <summary>
        /// The dialog result
        /// </summary>
        private System.Windows.Forms.DialogResult dlgResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckMessageBoxWindow"/> class.
        /// </summary>
        private CheckMessageBoxWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Window.SourceInitialized" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The window handle exists only from SourceInitialized on, and RemoveIcon needs it, so
            // this call cannot move into the constructor.
            base.OnSourceInitialized(e);

            this.RemoveIcon();
        }

        /// <summary>
        /// Shows the specified title.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        /// <param name="checkMessage">The check message.</param>
        /// <param name="image">The image.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="userChecked">if set to <c>true</c> [user checked].</param>
        public static System.Windows.Forms.DialogResult Show(
            string title, 
            string message, 
            bool isChecked, 
            string checkMessage, 
            System.Windows.MessageBoxImage image, 
            System.Windows.MessageBoxButton buttons, 
            out bool userChecked)
        {
            return Show(null, title, message, isChecked, checkMessage, image, buttons, null, out userChecked);
        }

        /// <summary>
        /// Shows the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        /// <param name="checkMessage">The check message.</param>
        /// <param name="image">The image.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="userChecked">if set to <c>true</c> [user checked].</param>
        public static System.Windows.Forms.DialogResult Show(
            Window owner, 
            string title, 
            string message,
            bool isChecked,
            string checkMessage, 
            System.Windows.MessageBoxImage image,
            System.Windows.MessageBoxButton buttons, 
            out bool userChecked)
        {
            return Show(owner, title, message, isChecked, checkMessage, image, buttons, null, out userChecked);
        }

        /// <summary>
        /// Shows the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        /// <param name="checkMessage">The check message.</param>
        /// <param name="image">The image.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="defaultButton">The default button.</param>
        /// <param name="userChecked">if set to <c>true</c> [user checked].</param>
        public static System.Windows.Forms.DialogResult Show(
            Window owner, 
            string title, 
            string message, 
            bool isChecked,
            string checkMessage, 
            System.Windows.MessageBoxImage image, 
            System.Windows.MessageBoxButton buttons, 
            MessageBoxResult? defaultButton, 
            out bool userChecked)
        {
            // The constructor is private, so these Show overloads are the only way to build the
            // dialog.
            var window = new CheckMessageBoxWindow();

            window.Title = title;
            window.textBlockMessage.Text = message;
            window.checkBoxText.Text = checkMessage;
            window.checkBox.IsChecked = isChecked;

            // Without an owner, the window keeps the CenterScreen startup location set in the
            // XAML.
            if (owner != null)
            {
                window.Owner = owner;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            // Information is the fallback for None and for any value not matched below. Warning
            // shares its enum value with Exclamation, and Error shares its value with Hand and
            // Stop.
            Icon icon = SystemIcons.Information;
            if (image == MessageBoxImage.Error)
            {
                icon = SystemIcons.Error;
            }
            else if (image == MessageBoxImage.Exclamation)
            {
                icon = SystemIcons.Exclamation;
            }
            else if (image == MessageBoxImage.Question)
            {
                icon = SystemIcons.Question;
            }
            else if (image == MessageBoxImage.Warning)
            {
                icon = SystemIcons.Warning;
            }

            // Converts the GDI icon handle to a WPF bitmap. Int32Rect.Empty takes the whole icon.
            window.imageIcon.Source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            // IsDefault lets Enter press a button, IsCancel ties Escape to one, and Focus chooses
            // which button starts focused.
            if (buttons == MessageBoxButton.OKCancel)
            {
                window.buttonOk.IsDefault = true;

                // A null defaultButton falls back to the first button of the set.
                if (defaultButton == null || defaultButton == MessageBoxResult.OK)
                {
                    window.buttonOk.Focus();
                }

                window.buttonCancel.Visibility = Visibility.Visible;
                window.buttonCancel.IsCancel = true;

                if (defaultButton == MessageBoxResult.Cancel)
                {
                    window.buttonCancel.Focus();
                }
            }
            else if (buttons == MessageBoxButton.YesNo)
            {
                // OK is visible in the XAML, so every layout without it must collapse it here.
                window.buttonOk.Visibility = Visibility.Collapsed;

                window.buttonYes.Visibility = Visibility.Visible;
                window.buttonYes.IsDefault = true;

                if (defaultButton == null || defaultButton == MessageBoxResult.Yes)
                {
                    window.buttonYes.Focus();
                }

                window.buttonNo.Visibility = Visibility.Visible;
                window.buttonNo.IsCancel = true;

                if (defaultButton == MessageBoxResult.No)
                {
                    window.buttonNo.Focus();
                }
            }
            else if (buttons == MessageBoxButton.YesNoCancel)
            {
                window.buttonOk.Visibility = Visibility.Collapsed;

                window.buttonYes.Visibility = Visibility.Visible;
                window.buttonYes.IsDefault = true;

                if (defaultButton == null || defaultButton == MessageBoxResult.Yes)
                {
                    window.buttonYes.Focus();
                }

                // Only Cancel carries IsCancel in this set, so No is never reached by Escape.
                window.buttonNo.Visibility = Visibility.Visible;

                if (defaultButton == MessageBoxResult.No)
                {
                    window.buttonNo.Focus();
                }

                window.buttonCancel.Visibility = Visibility.Visible;
                window.buttonCancel.IsCancel = true;

                if (defaultButton == MessageBoxResult.Cancel)
                {
                    window.buttonCancel.Focus();
                }
            }
            else
            {
                // OK, and any other button value, shows the OK button alone.
                window.buttonOk.IsDefault = true;
                window.buttonOk.Focus();
            }

            // Topmost keeps the dialog above other windows even when it has no owner.
            window.Topmost = true;

            // If the window closes without a button click, dlgResult keeps its default,
            // DialogResult.None.
            window.ShowDialog();

            // An indeterminate (null) check state counts as unchecked.
            userChecked = window.checkBox.IsChecked.GetValueOrDefault();

            return window.dlgResult;
        }

        /// <summary>
        /// Handles the Click event of the buttonYes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void buttonYes_Click(object sender, RoutedEventArgs e)
        {
            // dlgResult is what callers get back. Setting the WPF DialogResult only closes the
            // modal window.
            this.dlgResult = System.Windows.Forms.DialogResult.Yes;
            this.DialogResult = true;
        }

        /// <summary>
        /// Handles the Click event of the buttonNo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void buttonNo_Click(object sender, RoutedEventArgs e)
        {
            this.dlgResult = System.Windows.Forms.DialogResult.No;
            this.DialogResult = false;
        }

        /// <summary>
        /// Handles the Click event of the buttonCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.dlgResult = System.Windows.Forms.DialogResult.Cancel;
            this.DialogResult = false;
        }

        /// <summary>
        /// Handles the Click event of the buttonOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            this.dlgResult = System.Windows.Forms.DialogResult.OK;
            this.DialogResult = true;
        }
    }
}
