namespace Privara.Windows
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;

    /// <summary>
    /// UIElementExtensions class
    /// </summary>
    public static class UIElementExtensions
    {
        /// <summary>
        /// Sets the focus on UI element.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="elementToFocus">The element to focus.</param>
        public static void SetFocusOnUIElement(this UIElement control, UIElement elementToFocus)
        {
            // The handler is never detached. Every call adds one more, and it runs each time the
            // control becomes visible.
            control.IsVisibleChanged += (sender, e) => ContainerElement_IsVisibleChanged(sender, e, control, elementToFocus);
        }

        /// <summary>
        /// Sets the focus on UI element.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="action">The action.</param>
        public static void SetFocusOnUIElement(this UIElement control, Action action)
        {
            control.IsVisibleChanged += (sender, e) => ContainerElement_IsVisibleChanged_Delegate(sender, e, control, action);
        }

        /// <summary>
        /// Gets the child of type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        public static T GetChildOfType<T>(this DependencyObject source) where T : DependencyObject
        {
            // Direct children are checked first, then each subtree in order. The match is on the
            // exact type, so subclasses of T are not found.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(source); ++i)
            {
                DependencyObject child = VisualTreeHelper.GetChild(source, i);

                if (child != null)
                {
                    if (child.GetType() == typeof(T))
                    {
                        return child as T;
                    }
                }
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(source); ++i)
            {
                var child = GetChildOfType<T>(VisualTreeHelper.GetChild(source, i));

                if (child != null)
                {
                    return child;
                }
            }

            // Returns null when no descendant has type T.
            return null;
        }

        /// <summary>
        /// Containers the element_ is visible changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        /// <param name="control">The control.</param>
        /// <param name="elementToFocus">The element to focus.</param>
        private static void ContainerElement_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e, UIElement control, UIElement elementToFocus)
        {
            if ((bool)e.NewValue == true)
            {
                // ContextIdle defers the focus call until pending layout and rendering work is
                // done, when the target can take focus.
                control.Dispatcher.BeginInvoke(
                    DispatcherPriority.ContextIdle,
                    new Action(delegate()
                    {
                        elementToFocus.Focus();
                    }));
            }
        }

        /// <summary>
        /// Containers the element_ is visible changed_ delegate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        /// <param name="control">The control.</param>
        /// <param name="action">The action.</param>
        private static void ContainerElement_IsVisibleChanged_Delegate(object sender, DependencyPropertyChangedEventArgs e, UIElement control, Action action)
        {
            if ((bool)e.NewValue == true)
            {
                // Only a change to visible queues the action. Hiding does nothing.
                control.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, action);
            }
        }
    }
}
