/*
 * Shows a message box and returns the button the user chose as a MessageBoxResult. Each overload
 * adds a parameter to the one before: caption, buttons, image, default result, and then options.
 * Every overload ends with useOwnerWindowTitleAsCaption, which defaults to false.
 */
using System.Windows;

namespace Core.GUI.Interfaces
{
	public interface IMessageBoxService
	{
        MessageBoxResult ShowMessage(string message, bool useOwnerWindowTitleAsCaption = false);
        MessageBoxResult ShowMessage(string message, string caption, bool useOwnerWindowTitleAsCaption = false);
        MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, bool useOwnerWindowTitleAsCaption = false);
        MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, bool useOwnerWindowTitleAsCaption = false);
        MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false);
        /// <summary>
        /// defaultButton and cancelButton are nullable and come before defaultResult, so a caller
        /// passing arguments by position must give all three.
        /// </summary>
        MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false);
        MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, MessageBoxOptions options, bool useOwnerWindowTitleAsCaption = false);
        MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, MessageBoxOptions options, bool useOwnerWindowTitleAsCaption = false);
	}
}
