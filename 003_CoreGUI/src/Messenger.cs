/*
 * Shows modal custom message dialogs and returns which button ended them. The Window overloads
 * only cast their owner and forward. The DependencyObject extension overloads fill in missing
 * arguments one step at a time (executable title as caption, an OK button, the asterisk image, a
 * close result derived from the button set, no flagged default or cancel button, no custom texts)
 * until every call reaches the last overload. That overload resolves an owner window with
 * GetOwnerWindow and builds one command per button with GetCommandActionsFromMessageBoxButton. It
 * then shows a MessageBoxWindow modally and maps the chosen button, or a close without a button,
 * to a MessageBoxResult.
 */
using Core.Utils;
using Core.GUI.MessageBox;
using Core.GUI.MVVM.Commands;
using Core.GUI.Properties;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Core.GUI
{
    /// <summary>
    /// Provides a way of communication with the view over modal message boxes.
    /// </summary>
    public static class Messenger
    {
        /// <summary>
        /// Obtains a valid Window that can be used as Parent/Owner
        /// </summary>
        /// <param name="dependencyObject">UserControl or Window</param>
        /// <returns>Valid Window reference</returns>
        public static Window GetOwnerWindow(DependencyObject dependencyObject)
        {
            // Stays null, and is returned as null, when the argument yields no window and there is
            // no application or main window; callers must cope with a null owner.
            Window owner = null;

            // Try to use one of the possible parameters as owner window            
            if (dependencyObject != null)
            {
                // Only Window and UserControl are recognised. Any other DependencyObject, or a
                // UserControl that is not hosted in a window (for which Window.GetWindow gives
                // null), drops through to the MainWindow fallback.
                if (dependencyObject is Window)
                    owner = dependencyObject as Window;
                else if (dependencyObject is UserControl)
                    owner = Window.GetWindow(dependencyObject);
            }

            // Fallback to the application MainWindow
            if (owner == null)
            {
                // An InvalidOperationException while reading MainWindow, such as an access from a
                // thread other than the application's, is swallowed and leaves the owner null, so
                // the message is still shown.
                try
                {
                    owner = System.Windows.Application.Current?.MainWindow;
                }
                catch (InvalidOperationException) { }
            }

            return owner;
        }

        /// <summary>
        /// Gives the result reported when the dialog is closed without any button: OK for a lone OK
        /// button, Cancel for the sets that contain Cancel, and No for YesNo. A value outside these
        /// four cases stays None.
        /// </summary>
        public static MessageBoxResult GetMessageBoxDefaultResultFromButton(MessageBoxButton messageBoxButton)
        {
            MessageBoxResult messageBoxResult = MessageBoxResult.None;
            switch (messageBoxButton)
            {
                case MessageBoxButton.OK:
                    messageBoxResult = MessageBoxResult.OK;
                    break;
                case MessageBoxButton.OKCancel:
                    messageBoxResult = MessageBoxResult.Cancel;
                    break;
                case MessageBoxButton.YesNoCancel:
                    messageBoxResult = MessageBoxResult.Cancel;
                    break;
                case MessageBoxButton.YesNo:
                    messageBoxResult = MessageBoxResult.No;
                    break;
            }

            return messageBoxResult;
        }

        /// <summary>
        /// The cast makes the call bind to the DependencyObject extension overload; without it this
        /// Window overload would be the better match and would call itself endlessly.
        /// </summary>
        public static MessageBoxResult ShowMessage(Window owner, string message, bool useOwnerWindowTitleAsCaption = false)
        {
            return ShowMessage((DependencyObject)owner, message, useOwnerWindowTitleAsCaption);
        }

        /// <summary>
        /// These Window overloads forward no title flag, so through them the owner window's title
        /// never replaces the caption.
        /// </summary>
        public static MessageBoxResult ShowMessage(Window owner, string message, string caption)
        {
            return ShowMessage((DependencyObject)owner, message, caption);
        }

        public static MessageBoxResult ShowMessage(Window owner, string message, string caption, MessageBoxButton messageBoxButton)
        {
            return ShowMessage((DependencyObject)owner, message, caption, messageBoxButton);
        }

        public static MessageBoxResult ShowMessage(Window owner, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage)
        {
            return ShowMessage((DependencyObject)owner, message, caption, messageBoxButton, messageBoxImage);
        }

        public static MessageBoxResult ShowMessage(Window owner, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult)
        {
            return ShowMessage((DependencyObject)owner, message, caption, messageBoxButton, messageBoxImage, defaultResult);
        }

        public static MessageBoxResult ShowMessage(Window owner, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, MessageBoxOptions options)
        {
            return ShowMessage((DependencyObject)owner, message, caption, messageBoxButton, messageBoxImage, defaultResult, options);
        }

        /// <summary>
        /// Goes straight to the final overload with no button flagged default or cancel and options
        /// None; the title flag takes its default false, so the given caption is kept.
        /// </summary>
        public static MessageBoxResult ShowMessage(Window owner, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, MessageBoxButtonTexts buttonTexts)
        {
            return ShowMessage((DependencyObject)owner, message, caption, messageBoxButton, messageBoxImage, default(MessageBoxResult?), default(MessageBoxResult?), defaultResult, MessageBoxOptions.None, buttonTexts);
        }

        /// <summary>
        /// The close result is derived from the button set, so a YesNoCancel dialog closed from its
        /// title bar gives Cancel.
        /// </summary>
        public static MessageBoxResult ShowMessage(Window owner, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxButtonTexts buttonTexts)
        {
            return ShowMessage((DependencyObject)owner, message, caption, messageBoxButton, messageBoxImage, defaultButton, cancelButton, GetMessageBoxDefaultResultFromButton(messageBoxButton), MessageBoxOptions.None, buttonTexts);
        }

        public static MessageBoxResult ShowMessage(Window owner, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, MessageBoxOptions options, MessageBoxButtonTexts buttonTexts)
        {
            return ShowMessage((DependencyObject)owner, message, caption, messageBoxButton, messageBoxImage, defaultButton, cancelButton, defaultResult, options, buttonTexts);
        }

        /// <summary>
        /// Every DependencyObject overload may receive null, which GetOwnerWindow turns into the
        /// main window fallback.
        /// </summary>
        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, bool useOwnerWindowTitleAsCaption = false)
        {
            return ShowMessage(dependencyObject, message, AppNameUtils.GetCurrentExeTitle(), useOwnerWindowTitleAsCaption);
        }

        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, bool useOwnerWindowTitleAsCaption = false)
        {
            return ShowMessage(dependencyObject, message, caption, MessageBoxButton.OK, useOwnerWindowTitleAsCaption);
        }

        /// <summary>
        /// Asterisk is the image used whenever the caller gives none.
        /// </summary>
        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, MessageBoxButton messageBoxButton, bool useOwnerWindowTitleAsCaption = false)
        {
            return ShowMessage(dependencyObject, message, caption, messageBoxButton, MessageBoxImage.Asterisk, useOwnerWindowTitleAsCaption);
        }

        /// <summary>
        /// For example, a YesNo set passes No as defaultResult, so closing the dialog from its
        /// title bar is reported as No.
        /// </summary>
        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, bool useOwnerWindowTitleAsCaption = false)
        {
            return ShowMessage(dependencyObject, message, caption, messageBoxButton, messageBoxImage, GetMessageBoxDefaultResultFromButton(messageBoxButton), useOwnerWindowTitleAsCaption);
        }

        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false)
        {
            return ShowMessage(dependencyObject, message, caption, messageBoxButton, messageBoxImage, default(MessageBoxResult?), default(MessageBoxResult?), defaultResult, MessageBoxOptions.None, useOwnerWindowTitleAsCaption);
        }

        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, MessageBoxButtonTexts buttonTexts)
        {
            return ShowMessage(dependencyObject, message, caption, messageBoxButton, messageBoxImage, default(MessageBoxResult?), default(MessageBoxResult?), defaultResult, MessageBoxOptions.None, buttonTexts);
        }

        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxButtonTexts buttonTexts)
        {
            return ShowMessage(dependencyObject, message, caption, messageBoxButton, messageBoxImage, defaultButton, cancelButton, GetMessageBoxDefaultResultFromButton(messageBoxButton), MessageBoxOptions.None, buttonTexts);
        }

        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, bool useOwnerWindowTitleAsCaption = false)
        {
            return ShowMessage(dependencyObject, message, caption, messageBoxButton, messageBoxImage, defaultButton, cancelButton, defaultResult, MessageBoxOptions.None, useOwnerWindowTitleAsCaption);
        }

        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult defaultResult, MessageBoxOptions options, bool useOwnerWindowTitleAsCaption = false)
        {
            return ShowMessage(dependencyObject, message, caption, messageBoxButton, messageBoxImage, default(MessageBoxResult?), default(MessageBoxResult?), defaultResult, options, useOwnerWindowTitleAsCaption);
        }

        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, MessageBoxOptions options, bool useOwnerWindowTitleAsCaption = false)
        {
            // Passes null texts, so every button falls back to its resource text.
            return ShowMessage(dependencyObject, message, caption, messageBoxButton, messageBoxImage, defaultButton, cancelButton, defaultResult, options, (MessageBoxButtonTexts)null, useOwnerWindowTitleAsCaption);
        }

        public static MessageBoxResult ShowMessage(this DependencyObject dependencyObject, string message, string caption, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxResult defaultResult, MessageBoxOptions options, MessageBoxButtonTexts buttonTexts, bool useOwnerWindowTitleAsCaption = false)
        {
            // None is returned untouched when the message is null, empty or whitespace only, and
            // no dialog is shown in that case.
            MessageBoxResult result = MessageBoxResult.None;

            if (!string.IsNullOrWhiteSpace(message))
            {
                // The owner is resolved before the caption is settled, so that its title can
                // replace the caption; a null owner keeps the given caption or the executable
                // title.
                var ownerWindow = GetOwnerWindow(dependencyObject);

                // Set Caption Title
                if (string.IsNullOrWhiteSpace(caption))
                    caption = AppNameUtils.GetCurrentExeTitle();

                // If option is set, use caption of the parent window
                if (ownerWindow != null && !string.IsNullOrWhiteSpace(ownerWindow.Title) && useOwnerWindowTitleAsCaption)
                    caption = ownerWindow?.Title;

                // Create MessageBoxWindow
                var messageBoxWindow = new MessageBoxWindow();
                // Buttons are built in list order from the button set; for a set outside the four
                // handled cases the list passed here is null.
                messageBoxWindow.Init(
                    message: message,
                    sortedCommandsToBuildButtons: GetCommandActionsFromMessageBoxButton(messageBoxButton, defaultButton, cancelButton, buttonTexts),
                    image: messageBoxImage,
                    title: caption);

                // Apply the Owner
                if (ownerWindow != null && ownerWindow.IsLoaded)
                {
                    // Only a loaded owner is attached; an owner that is not yet loaded, or no
                    // owner at all, leaves the dialog unowned at its own startup position.
                    messageBoxWindow.Owner = ownerWindow;
                    messageBoxWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }

                // Show the Message
                messageBoxWindow.ShowDialog();

                // Result stays null when the dialog is closed without pressing a button, for
                // example with the title bar close box. That case is reported as defaultResult.
                result = (MessageBoxResult)(messageBoxWindow.Result != null ? messageBoxWindow.Result : defaultResult);
            }

            return result;
        }

        /// <summary>
        /// Builds the buttons with no default or cancel flag and only the resource texts.
        /// </summary>
        private static List<DelegateCommandWithNameAndIcon<MessageBoxWindow>> GetCommandActionsFromMessageBoxButton(MessageBoxButton messageBoxButton)
        {
            return GetCommandActionsFromMessageBoxButton(messageBoxButton, null, null);
        }

        /// <summary>
        /// Blank or whitespace-only custom text counts as absent; for example, a texts object whose
        /// Yes is a single space still shows the resource YES text.
        /// </summary>
        private static string GetButtonText(string customText, string defaultText)
        {
            if (!string.IsNullOrWhiteSpace(customText))
                return customText;
            else
                return defaultText;
        }

        /// <summary>
        /// True only when a value is given and equals this button; for example, a defaultButton of
        /// Cancel flags the Cancel button in an OKCancel set and leaves OK unflagged.
        /// </summary>
        private static bool IsDefaultOrCancel(MessageBoxResult button, MessageBoxResult? defaultOrCancel)
        {
            bool result = false;

            if (defaultOrCancel.HasValue)
                result = button == defaultOrCancel.Value;

            return result;
        }

        private static List<DelegateCommandWithNameAndIcon<MessageBoxWindow>> GetCommandActionsFromMessageBoxButton(MessageBoxButton messageBoxButton, MessageBoxResult? defaultButton, MessageBoxResult? cancelButton, MessageBoxButtonTexts buttonTexts = null)
        {
            // Stays null for a MessageBoxButton value outside the four cases.
            List<DelegateCommandWithNameAndIcon<MessageBoxWindow>> commandActions = null;

            switch (messageBoxButton)
            {
                // The two flags that the other cases compute from defaultButton and cancelButton
                // are both true here, so the lone OK button takes both roles whatever those
                // arguments say.
                case MessageBoxButton.OK:
                    // Each command writes its own MessageBoxResult into the window before it sets
                    // DialogResult, which closes the modal window and lets ShowDialog return; the
                    // caller then reads that Result.
                    commandActions = new List<DelegateCommandWithNameAndIcon<MessageBoxWindow>>
                    {
                        new DelegateCommandWithNameAndIcon<MessageBoxWindow>(
                            (arg) => { arg.Result = MessageBoxResult.OK; arg.DialogResult = true; }, GetButtonText(buttonTexts?.OK, Properties.Resources.OK), null, true, true),
                    };

                    break;

                case MessageBoxButton.OKCancel:
                    commandActions = new List<DelegateCommandWithNameAndIcon<MessageBoxWindow>>
                    {
                        new DelegateCommandWithNameAndIcon<MessageBoxWindow>(
                            (arg) => { arg.Result = MessageBoxResult.OK; arg.DialogResult = true; }, GetButtonText(buttonTexts?.OK, Properties.Resources.OK), null, IsDefaultOrCancel(MessageBoxResult.OK, defaultButton), IsDefaultOrCancel(MessageBoxResult.OK, cancelButton)),
                        new DelegateCommandWithNameAndIcon<MessageBoxWindow>(
                            (arg) => { arg.Result = MessageBoxResult.Cancel; arg.DialogResult = true; }, GetButtonText(buttonTexts?.Cancel, Properties.Resources.CANCEL), null, IsDefaultOrCancel(MessageBoxResult.Cancel, defaultButton), IsDefaultOrCancel(MessageBoxResult.Cancel, cancelButton)),
                    };

                    break;

                case MessageBoxButton.YesNoCancel:
                    // List order is Yes, No, Cancel, and any of the three may be flagged default
                    // or cancel through the nullable arguments.
                    commandActions = new List<DelegateCommandWithNameAndIcon<MessageBoxWindow>>
                    {
                        new DelegateCommandWithNameAndIcon<MessageBoxWindow>(
                            (arg) => { arg.Result = MessageBoxResult.Yes; arg.DialogResult = true; }, GetButtonText(buttonTexts?.Yes, Properties.Resources.YES), null, IsDefaultOrCancel(MessageBoxResult.Yes, defaultButton), IsDefaultOrCancel(MessageBoxResult.Yes, cancelButton)),
                        new DelegateCommandWithNameAndIcon<MessageBoxWindow>(
                            (arg) => { arg.Result = MessageBoxResult.No; arg.DialogResult = true; }, GetButtonText(buttonTexts?.No, Properties.Resources.NO), null, IsDefaultOrCancel(MessageBoxResult.No, defaultButton), IsDefaultOrCancel(MessageBoxResult.No, cancelButton)),
                        new DelegateCommandWithNameAndIcon<MessageBoxWindow>(
                            (arg) => { arg.Result = MessageBoxResult.Cancel; arg.DialogResult = true; }, GetButtonText(buttonTexts?.Cancel, Properties.Resources.CANCEL), null, IsDefaultOrCancel(MessageBoxResult.Cancel, defaultButton), IsDefaultOrCancel(MessageBoxResult.Cancel, cancelButton)),
                    };

                    break;

                case MessageBoxButton.YesNo:
                    // Without a Cancel button, a cancelButton of Yes or No gives that button the
                    // cancel role; a null cancelButton flags none, and the close result then comes
                    // only from defaultResult.
                    commandActions = new List<DelegateCommandWithNameAndIcon<MessageBoxWindow>>
                    {
                        new DelegateCommandWithNameAndIcon<MessageBoxWindow>(
                            (arg) => { arg.Result = MessageBoxResult.Yes; arg.DialogResult = true; }, GetButtonText(buttonTexts?.Yes, Properties.Resources.YES), null, IsDefaultOrCancel(MessageBoxResult.Yes, defaultButton), IsDefaultOrCancel(MessageBoxResult.Yes, cancelButton)),
                        new DelegateCommandWithNameAndIcon<MessageBoxWindow>(
                            (arg) => { arg.Result = MessageBoxResult.No; arg.DialogResult = true; }, GetButtonText(buttonTexts?.No, Properties.Resources.NO), null, IsDefaultOrCancel(MessageBoxResult.No, defaultButton), IsDefaultOrCancel(MessageBoxResult.No, cancelButton)),
                    };

                    break;
            }

            return commandActions;
        }
    }
}
