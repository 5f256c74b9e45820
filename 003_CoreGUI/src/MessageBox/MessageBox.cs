/*
 * Shows a modal message box window with caller-supplied buttons and returns the result of
 * ShowDialog.
 */
using Core.GUI.MVVM.Commands;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Core.GUI.MessageBox
{
	public static class MessageBox
	{
		/// <summary>
		/// Shows a message in a message box
		/// </summary>
		public static bool? Show(
			string message,
			IEnumerable<DelegateCommandWithNameAndIcon<MessageBoxWindow?>> sortedCommandsToBuildButtons,
			MessageBoxImage image = MessageBoxImage.Asterisk,
			string? title = null,
			Window? owner = null)
		{
			// Without an explicit owner, the application's main window is used. When there is
			// none, or no Application exists, the box centers on the screen instead.
			owner = owner ?? Application.Current?.MainWindow;
			var window = new MessageBoxWindow();
			window.Init(message, sortedCommandsToBuildButtons, image, title);
			if (owner != null)
			{
				window.Owner = owner;
				window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			}
			else
			{
				window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			}
			return window.ShowDialog();
		}
	}
}
