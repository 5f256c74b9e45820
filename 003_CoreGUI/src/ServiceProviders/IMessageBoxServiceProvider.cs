/*
 * Extends the base message box provider with access to the owner window and with dialog display.
 * Its ShowMessage overloads match IMessageBoxService except for the two that take
 * MessageBoxOptions. The owner from GetOwner is the window whose title the
 * useOwnerWindowTitleAsCaption flag refers to.
 */
using System.Windows;

using Core.ServiceProviders;

namespace Core.GUI.ServiceProviders
{
    public interface IMessageBoxServiceProvider : IMessageBoxServiceProviderBase
    {
        Window GetOwner();
		MessageBoxResult ShowMessage(string message, bool useOwnerWindowTitleAsCaption = false);
		MessageBoxResult ShowMessage(string message, string caption, bool useOwnerWindowTitleAsCaption = false);
		MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, bool useOwnerWindowTitleAsCaption = false);
		MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, bool useOwnerWindowTitleAsCaption = false);
		MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false);
		MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false);
		/// <summary>
		/// Returns bool?, the same type Window.ShowDialog returns, so true, false and null can all
		/// come back.
		/// </summary>
		bool? ShowDialog(Window dlgWindow);
	}
}
