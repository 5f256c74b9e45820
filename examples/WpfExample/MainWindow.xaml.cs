/*
 * Example window that wires its buttons to the message box, the toast and the licensing dialogs,
 * while a rich-text viewer shows a fixed RTF sample. The licenseInfo field is the one object the
 * licence selection dialog edits and the borrowing dialog receives as text, so a choice made in
 * the first shows up in the second.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Core.GUI;
using Core.ServiceProviders;
using DevExpress.XtraRichEdit;
using Privara.Licensing;
using Privara.Licensing.UI;
using Privara.Windows;
using Privara.Windows.Licensing.UI.LicenseBorrowing;
using Privara.Windows.Licensing.UI.LicenseSelection;

namespace WpfExample
{
    /// <summary>
    /// A PrivaraWindow hosting Core.GUI controls, with buttons for the message box, the toast and the
    /// licensing windows of Privara.Windows (the licence library is the stand-in that always refuses).
    /// </summary>
    public partial class MainWindow : PrivaraWindow
    {
        private const string SampleRtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 Shown by the \b rich-text viewer\b0 in \i rich\i0  mode.\par Second paragraph.}";

        /// <summary>
        /// Where the licences come from; the licence selection window edits it.
        /// </summary>
        private readonly LicenseInfo licenseInfo = new LicenseInfo();

        public MainWindow()
        {
            InitializeComponent();
            // The input format is set before Text so the sample string is taken as RTF.
            RichTextViewer.InputFormat = DocumentFormat.Rtf;
            RichTextViewer.Text = SampleRtf;
        }

        private void MessageBoxButton_Click(object sender, RoutedEventArgs e)
        {
            // Only a Yes answer goes on to show the text box content as a toast.
            MessageBoxResult result = Messenger.ShowMessage(this, "The text box holds: " + SampleTextBox.Text + Environment.NewLine + "Show it in a toast?", Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                Toast.ShowToast(SampleTextBox.Text);
            }
        }

        private void ToastButton_Click(object sender, RoutedEventArgs e)
        {
            Toast.ShowToast("A warning toast fades out after 3 seconds (the pointer over it pauses it).", ToastIconKind.Warning, 3);
        }

        private void LicenseSelectionButton_Click(object sender, RoutedEventArgs e)
        {
            var window = new LicenseSelectionWindow();
            window.Init(licenseInfo, false);
            window.Owner = this;
            // ShowDialog returns a nullable bool; a cancelled or closed dialog gives false or null
            // and shows nothing.
            if (window.ShowDialog() == true)
            {
                Toast.ShowToast("Licence source: " + licenseInfo);
            }
        }

        private void LicenseBorrowingButton_Click(object sender, RoutedEventArgs e)
        {
            // Two sample levels: the viewer expires in 30 days and may be borrowed for up to 168
            // hours (7 days), the editor expires in 90 days and may be borrowed for up to 72
            // hours.
            var licenses = new ObservableCollection<LicenseLevel>
            {
                new LicenseLevel { Key = "EXAMPLE_VIEWER", Name = "Viewer", DisplayName = "Viewer", Description = "Example licence level", Expiration = DateTime.Today.AddDays(30), MaxBorrowHours = 168 },
                new LicenseLevel { Key = "EXAMPLE_EDITOR", Name = "Editor", DisplayName = "Editor", Description = "Example licence level", Expiration = DateTime.Today.AddDays(90), MaxBorrowHours = 72 },
            };

            var window = new LicenseBorrowingWindow();
            window.Init(licenses, licenseInfo.ToString(), true);
            // Owner is set before ShowDialog so the dialog stays in front of this window.
            window.Owner = this;
            window.ShowDialog();
        }
    }
}
