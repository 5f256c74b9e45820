/*
 * Cancels a dialog by setting DialogResult to false on the Window passed as the parameter; any
 * other parameter is ignored.
 */
using System.Windows;

namespace Core.GUI.MVVM.Commands
{
	public class CancelCommand : CommandBase
	{
		public override bool CanExecute(object parameter)
		{
			return parameter != null && parameter is Window;
		}

		public override void Execute(object parameter)
		{
			if (CanExecute(parameter))
			{
				((Window)parameter).DialogResult = false;
			}
		}

		public static readonly CancelCommand Instance = new CancelCommand();
	}
}
