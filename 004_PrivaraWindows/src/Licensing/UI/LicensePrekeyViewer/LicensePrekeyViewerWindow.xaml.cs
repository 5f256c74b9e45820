/*
 * Shows a prekey text and offers three ways out: copy it to the clipboard, open an email draft
 * containing it, or close. The constructor wires the view model's commands to the handlers here.
 * Init sets the text and then binds the DataContext. The copy and send handlers wrap their work in
 * try/catch and show an information message on any exception, leaving the window open. Copying, or
 * answering Yes after sending, ends the dialog with true; Close ends it with false.
 */
using System;
using System.Diagnostics;
using Application = System.Windows.Forms.Application;
using Clipboard = System.Windows.Clipboard;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace Privara.Windows.Licensing.UI.LicensePrekeyViewer
{
	/// <summary>
	/// Interaction logic for LicensePrekeyViewerWindow.xaml
	/// </summary>
	public partial class LicensePrekeyViewerWindow
	{
		#region Public Properties


		public LicensePrekeyViewerWindowViewModel ViewModel { get; set; }

		#endregion Public Properties


		#region Public Methods

		public LicensePrekeyViewerWindow()
		{
			InitializeComponent();

			ViewModel = new LicensePrekeyViewerWindowViewModel();
			ViewModel.CloseCommand = new Core.GUI.MVVM.Commands.DelegateCommand<object>(param => { ExecuteCloseCommand(); });
			ViewModel.CopyPrekeyCommand = new Core.GUI.MVVM.Commands.DelegateCommand<object>(param => { ExecuteCopyPrekeyCommand(); });
			ViewModel.OKCommand = new Core.GUI.MVVM.Commands.DelegateCommand<object>(param => { ExecuteSendPreKey(); });
		}

		public void Init(string prekeyInfo)
		{
			// The text is set before DataContext is assigned because the view model raises no
			// change notifications. A value set after binding would not reach the screen.
			ViewModel.PrekeyText=prekeyInfo;
			DataContext = ViewModel;
		}

		#endregion Public Methods

		#region Private Methods

		private void DoCancel()
		{
			DialogResult = false;
			Close();
		}

		private void DoOk()
		{
			DialogResult = true;
			Close();
		}

		private void DoCopyPrekey()
		{
			// If the clipboard throws here, ExecuteCopyPrekeyCommand shows its message and the
			// dialog does not close.
			Clipboard.Clear();
			Clipboard.SetText(ViewModel.PrekeyText);

			// The message is formatted with whatever is in the EmailTextBox declared in the XAML.
			MessageBox.Show(String.Format(Privara.Windows.Licensing.UI.Messages.PREKEY_COPIED_FORMAT, EmailTextBox.Text), Application.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);

			DoOk();
		}

		private void DoSendPrekey()
		{
			// EscapeDataString percent-encodes the body so characters such as & or line breaks
			// cannot split the mailto query; for example, "a&b" becomes "a%26b". A null text
			// becomes an empty body.
			var body = Uri.EscapeDataString(ViewModel.PrekeyText ?? String.Empty);
			// Starting a mailto URI hands it to the system's default mail handler. A failure here
			// throws and is caught by ExecuteSendPreKey.
			Process.Start("mailto:licensing@softwarevendor.example?subject=License Key for " + Application.ProductName + "&body=" + body, String.Empty);

			// Only a Yes answer closes with true; No leaves the dialog open so the user can copy
			// the text instead.
			if (MessageBox.Show(Messages.PREKEY_SENT_MSG, Application.ProductName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				DoOk();
			}
		}

		#region Command Methods

		private void ExecuteSendPreKey()
		{
			try
			{
				DoSendPrekey();
			}
			catch (Exception)
			{
				MessageBox.Show(Messages.UNABLE_SEND_PREKEY_MSG, Application.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}

		private void ExecuteCopyPrekeyCommand()
		{
			try
			{
				DoCopyPrekey();
			}
			catch (Exception)
			{
				MessageBox.Show(this, Messages.UNABLE_COPY_PREKEY_CLIPBOARD_MSG, Application.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}

		private void ExecuteCloseCommand()
		{
			DoCancel();
		}

		#endregion Command Methods

		#endregion Private Methods

		#region Event Handlers

		#endregion Event Handlers
	}
}
