/*
 * Collects contact details to go with a machine-specific prekey and passes them on through the
 * prekey viewer dialog. The constructor fills the view model from the licensing feature manager
 * and from the saved prekey info file, then wires the commands and binds. Both OK and Send
 * Manually validate, copy the fields back into prekeyInfo, build an XML fragment and show it in
 * the viewer. A true result from the viewer closes this window with true and saves the contact
 * details. Cancel closes with false and saves nothing.
 */
using System;
using System.Text;
using System.Windows;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace Privara.Windows.Licensing.UI.LicenseRequest
{
	/// <summary>
	/// Interaction logic for LicenseRequestWindow.xaml
	/// </summary>
	public partial class LicenseRequestWindow
	{
		#region Public Properties

		public LicenseRequestWindowViewModel ViewModel { get; set; }

		#endregion Public Properties

		#region Private Properties

		/// <summary>
		/// Created and loaded in InitUI. UpdateUI copies its contact fields into the view model,
		/// and UpdateData copies them back before DoClose saves it.
		/// </summary>
		private Privara.Licensing.UI.PrekeyInfo prekeyInfo;

		#endregion Private Properties

		#region Public methods

		public LicenseRequestWindow()
		{
			InitializeComponent();

			ViewModel = new LicenseRequestWindowViewModel();
			// This must precede the DataContext assignment below, because the view model raises no
			// change notifications and bindings read values only when bound.
			InitUI();

			ViewModel.SendManuallyCommand = new Core.GUI.MVVM.Commands.DelegateCommand<object>(param => { ExecuteSendManually(); });
			ViewModel.OkCommand = new Core.GUI.MVVM.Commands.DelegateCommand<object>(param => { ExecuteSendPrekey(); });
			ViewModel.CancelCommand = new Core.GUI.MVVM.Commands.DelegateCommand<object>(param => { ExecuteCancel(); });

			DataContext = ViewModel;
		}


		#endregion Public Methods

		#region Private Methods

		private void DoCancel()
		{
			DoClose(false);
		}

		private void DoClose(bool result)
		{
			DialogResult = result;
			// Saving only on a true result means contact details edited in a cancelled session are
			// not written.
			if (result && prekeyInfo != null)
			{
				Privara.Settings.PrekeyInfoXmlConfigurationFile.SavePrekeyInfo(prekeyInfo);
			}

			Close();
		}

		/// <summary>
		/// Emits eight sibling elements, one per line, with no enclosing root. The prekey sits in a
		/// CDATA section, and the other values are appended as entered; for example, Name "Ann"
		/// gives "&lt;Name&gt;Ann&lt;/Name&gt;". Version comes from Application.ProductVersion, not
		/// from ViewModel.ProductVersion.
		/// </summary>
		private string BuildPrekeyXmlInfo()
		{
			var result = new StringBuilder();

			result.Append("<Tool>").Append(ViewModel.Product).AppendLine("</Tool>");
			result.Append("<Name>").Append(ViewModel.Name).AppendLine("</Name>");
			result.Append("<Company>").Append(ViewModel.Company).AppendLine("</Company>");
			result.Append("<Telephone>").Append(ViewModel.Telephone).AppendLine("</Telephone>");
			result.Append("<Mail>").Append(ViewModel.Email).AppendLine("</Mail>");
			result.Append("<PreKey><![CDATA[").Append(ViewModel.Prekey).AppendLine("]]></PreKey>");
			result.Append("<DiskSerial>").Append(ViewModel.Serial).AppendLine("</DiskSerial>");
			result.Append("<Version>").Append(Application.ProductVersion).AppendLine("</Version>");

			return result.ToString();
		}

		private void DoSendPrekey()
		{
			if (ValidateUI())
			{
				UpdateData();

				MessageBox.Show(Messages.PREKEY_SENT_OK_MSG, Application.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);

				DoClose(true);
			}
		}

		private void DoSendPrekeyManually()
		{
			if (ValidateUI())
			{
				// The edited fields go into prekeyInfo now so that DoClose can save them if the
				// viewer returns true.
				UpdateData();

				var prekeyXmlInfo = BuildPrekeyXmlInfo();

				var dialog = new Privara.Windows.Licensing.UI.LicensePrekeyViewer.LicensePrekeyViewerWindow();
				dialog.Init(prekeyXmlInfo);
				dialog.Owner = this;
				var result = dialog.ShowDialog();
				// A null result, such as closing the viewer from its title bar, or a false one
				// leaves this window open for another try.
				if (result ?? false)
				{
					DoClose(result.Value);
				}
			}
		}

		#region UI methods

		private void InitUI()
		{
			ViewModel.Product = Application.ProductName;
			ViewModel.ProductVersion = Privara.Licensing.FeatureManager.Global.GetApplicationVersion();
			ViewModel.Prekey = Privara.Licensing.FeatureManager.Global.GetHostId();
			ViewModel.Serial = Privara.Licensing.FeatureManager.Global.GetDiskSerialNumber();

			prekeyInfo = new Privara.Licensing.UI.PrekeyInfo();
			// Passed by ref so the reader can replace the instance; UpdateUI and UpdateData both
			// guard against it being null.
			Privara.Settings.PrekeyInfoXmlConfigurationFile.ReadPrekeyInfo(ref prekeyInfo);

			UpdateUI();
		}

		private bool ValidateUI()
		{
			return ViewModel.IsValid();
		}

		private void UpdateUI()
		{
			if (prekeyInfo != null)
			{
				ViewModel.Name = prekeyInfo.Username;
				ViewModel.Company = prekeyInfo.Company;
				ViewModel.Telephone = prekeyInfo.Telephone;
				ViewModel.Email = prekeyInfo.Mail;
			}
		}

		private void UpdateData()
		{
			if (prekeyInfo != null)
			{
				prekeyInfo.Username = ViewModel.Name;
				prekeyInfo.Company = ViewModel.Company;
				prekeyInfo.Telephone = ViewModel.Telephone;
				prekeyInfo.Mail = ViewModel.Email;
			}
		}

		#endregion UI methods

		#region Command Methods

		private void ExecuteCancel()
		{
			try
			{
				DoCancel();
			}
			catch (Exception)
			{
				MessageBox.Show(Messages.UNABLE_SEND_PREKEY_MSG, Application.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}

		/// <summary>
		/// Runs the same validate-and-show-viewer path as ExecuteSendManually; only the message
		/// shown on an exception differs.
		/// </summary>
		private void ExecuteSendPrekey()
		{
			try
			{
				DoSendPrekeyManually();
			}
			catch (Exception)
			{
				MessageBox.Show(Messages.UNABLE_SEND_PREKEY_MSG, Application.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}

		private void ExecuteSendManually()
		{
			try
			{
				DoSendPrekeyManually();
			}
			catch (Exception)
			{
				MessageBox.Show(Messages.UNABLE_SHOW_PREKEY_MSG, Application.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}

		#endregion Command Methods

		#endregion Private Methods

		#region Event Handlers

		private void Window_SourceInitialized(object sender, EventArgs e)
		{
			this.RemoveIcon();
		}

		#endregion Event Handlers
	}
}
