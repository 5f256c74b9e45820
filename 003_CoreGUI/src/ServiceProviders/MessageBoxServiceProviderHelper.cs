/*
 * Adapts the static Messenger calls to the message-box service interfaces by binding them to one
 * stored DependencyObject. Each overload forwards its arguments unchanged, together with that
 * object, so callers that hold only the interface still pass it on every call. ShowDialog
 * additionally centres and owns a modal window before showing it.
 */
using System.Windows;
using Core.ServiceProviders;
using Core.GUI.Extensions;

namespace Core.GUI.ServiceProviders
{
    public class MessageBoxServiceProviderHelper : IMessageBoxServiceProvider, IMessageBoxServiceProviderBase
    {
        #region fields
        /// <summary>
        /// This field is public and mutable, and every call reads it at call time. Reassigning it
        /// therefore redirects all later message boxes and dialogs, and a null value is passed
        /// through to Messenger as is.
        /// </summary>
        public DependencyObject _obj;
        #endregion //fields

        #region ctor
        public MessageBoxServiceProviderHelper(DependencyObject obj)
        {
            _obj = obj;
        }
        #endregion //ctor

        /// <summary>
        /// The owner is looked up through Messenger on each call instead of being cached, so it
        /// reflects the object's state at that moment.
        /// </summary>
        public Window GetOwner()
        {
            return Messenger.GetOwnerWindow(_obj);
        }

        public MessageBoxResult ShowMessage(string message, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_obj, message, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_obj, message, caption, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_obj, message, caption, messageBoxButton, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_obj, message, caption, messageBoxButton, messageBoxImage, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_obj, message, caption, messageBoxButton, messageBoxImage, defaultResult, useOwnerWindowTitleAsCaption);
        }

        public MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false)
        {
            return Messenger.ShowMessage(_obj, message, caption, messageBoxButton, messageBoxImage, defaultButton, cancelButton, defaultResult, useOwnerWindowTitleAsCaption);
        }

        /// <summary>
        /// With a single string argument, C# picks this void overload over the one with an optional
        /// bool, because a candidate that needs no default parameters wins. The result is
        /// discarded.
        /// </summary>
        public void ShowMessage(string message)
        {
            Messenger.ShowMessage(_obj, message, false);
        }
        
        public bool? ShowDialog(Window dlgWindow)
        {
            // A null window returns null without showing anything or touching any owner.
            if (dlgWindow == null)
            {
                return null;
            }
            // This is set before ShowDialog because a window's startup location only takes effect
            // when the window is first shown. The owner set next is what CenterOwner centres on.
            dlgWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dlgWindow.TrySetOwner(GetOwner(), null, true);
            return dlgWindow.ShowDialog();
        }
    }
}
