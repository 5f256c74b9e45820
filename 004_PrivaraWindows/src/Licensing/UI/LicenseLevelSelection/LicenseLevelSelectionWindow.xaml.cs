/*
 * Lets the user pick one license level from a supplied list in a dialog. Init stores its
 * arguments, looks up the level whose Key equals the given key, builds a view model holding the
 * list and that preselected level, and binds it as the DataContext. Init has to run before
 * SelectedLicenseLevel or the OK command is used, because ViewModel stays null until then. OK
 * closes the dialog with a true result only when the view model validates, while Cancel uses a
 * shared command instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using CommandBase = Core.GUI.MVVM.Commands.CommandBase;

namespace Privara.Windows.Licensing.UI.LicenseLevelSelection
{
	/// <summary>
	/// Interaction logic for LicenseLevelSelectionWindow.xaml
	/// </summary>
	public partial class LicenseLevelSelectionWindow
	{
		#region Private Properties

		private IEnumerable<Privara.Licensing.UI.LicenseLevel> availableLevels;
		private string selectedLevelKey = string.Empty;
		private bool useAdministrativeRights = false;

		#endregion Private Properties

		#region Public Properties

		public LicenseLevelSelectionWindowViewModel ViewModel { get; private set; }

		#endregion Public Properties

		#region Constructors

		public LicenseLevelSelectionWindow()
		{
			InitializeComponent();
		}

		public void Init(string selectedLevelKey, IEnumerable<Privara.Licensing.UI.LicenseLevel> available, bool useAdministrativeRights)
		{
			this.selectedLevelKey = selectedLevelKey;
			this.availableLevels = available;
			this.useAdministrativeRights = useAdministrativeRights;
			Privara.Licensing.UI.LicenseLevel inUse = null;
			if (!string.IsNullOrWhiteSpace(selectedLevelKey))
			{
				// FirstOrDefault leaves inUse null when no level matches, so nothing is
				// preselected. A blank or whitespace key skips the search entirely. For example,
				// the key "Pro" with levels keyed "Basic" and "Pro" preselects the second one.
				inUse = available.Where(l => l.Key == selectedLevelKey).FirstOrDefault();
			}

			ViewModel = new LicenseLevelSelectionWindowViewModel()
			{
				LicenseLevelsView = available,
				SelectedLicenseLevel = inUse,
			};
			ViewModel.OkCommand = new Core.GUI.MVVM.Commands .DelegateCommand<object>(param => { DoOk(); });
			ViewModel.CancelCommand = Core.GUI.MVVM.Commands.CancelCommand.Instance;

			DataContext = ViewModel;
		}

		#endregion Constructors

		#region Private Methods

		private void DoOk()
		{
			// When validation fails, the window stays open and DialogResult is left unset.
			if (ViewModel.IsValid())
			{
				DialogResult = true;
				Close();
			}
		}

		#endregion Private Methods

		#region Public Methods

		public Privara.Licensing.UI.LicenseLevel SelectedLicenseLevel
		{
			// This reads through ViewModel, so calling it before Init throws a
			// NullReferenceException.
			get { return ViewModel.SelectedLicenseLevel; }
		}

		#endregion Public Methods

		#region Events

		#endregion Events


		void SelectLicenseLevelDialog_Load(object sender, EventArgs e)
		{
			bool _ = useAdministrativeRights;
		}
	}
}
