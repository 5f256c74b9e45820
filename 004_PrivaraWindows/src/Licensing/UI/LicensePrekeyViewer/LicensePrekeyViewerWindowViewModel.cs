/*
 * Holds the prekey text and the three commands the viewer window binds to. These are plain
 * properties without change notification, so they must be filled before the window assigns its
 * DataContext.
 */
using Core.GUI.MVVM.Commands;

namespace Privara.Windows.Licensing.UI.LicensePrekeyViewer
{
	public class LicensePrekeyViewerWindowViewModel
	{
		#region Public Properties

		public string PrekeyText { get; set; }

		public CommandBase CopyPrekeyCommand { get; set; }
		public CommandBase OKCommand { get; set; }
		public CommandBase CloseCommand { get; set; }

		#endregion Public Properties
	}
}
