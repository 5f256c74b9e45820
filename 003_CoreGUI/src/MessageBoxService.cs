/*
 * Wraps the static Messenger dialogs behind IMessageBoxService, so callers can show messages
 * without passing an owner each time. One owner, set through SetDependancyObject, is stored and
 * handed to every ShowMessage overload. Each overload forwards its arguments unchanged to the
 * matching Messenger overload. Until an owner is set the field is null, and Messenger then falls
 * back to the application's main window, or shows the dialog without an owner.
 */
using Core.Utils;
using Core.GUI.Interfaces;
using System.Windows;

namespace Core.GUI
{
    public class MessageBoxService : IMessageBoxService
    {
        /// <summary>
        /// Shared by every call on this instance and replaced on each SetDependancyObject call, so
        /// a later call changes the owner of all dialogs that follow it.
        /// </summary>
        private DependencyObject _defaultOwner;

        public void SetDependancyObject(DependencyObject dependencyObject)
        {
            _defaultOwner = dependencyObject;
        }

        public MessageBoxResult ShowMessage(string message, bool useOwnerWindowTitleAsCaption = false)
        {
            // Binds to the Messenger overload that uses the executable title as caption, an OK
            // button and the asterisk image.
            return Messenger.ShowMessage(_defaultOwner, message, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_defaultOwner, message, caption, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, bool useOwnerWindowTitleAsCaption = false)
        {
            // No image is chosen here; Messenger supplies the asterisk image and derives the close
            // result from the button set, so YesNo gives No.
            return Messenger.ShowMessage(_defaultOwner, message, caption, messageBoxButton, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_defaultOwner, message, caption, messageBoxButton, messageBoxImage, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_defaultOwner, message, caption, messageBoxButton, messageBoxImage, defaultResult, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_defaultOwner, message, caption, messageBoxButton, messageBoxImage, defaultButton, cancelButton, defaultResult, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, MessageBoxOptions options, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_defaultOwner, message, caption, messageBoxButton, messageBoxImage, defaultResult, options, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, MessageBoxOptions options, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_defaultOwner, message, caption, messageBoxButton, messageBoxImage, defaultButton, cancelButton, defaultResult, options, useOwnerWindowTitleAsCaption);
        }
    }
}
