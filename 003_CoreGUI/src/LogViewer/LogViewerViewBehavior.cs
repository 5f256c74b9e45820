/*
 * Attached properties let a view model drive view actions through counters. Raising
 * ScrollToEndRequest on an ItemsControl scrolls it to its last item, and raising CloseRequest on a
 * Window closes it. Each callback acts only when the value changes to a positive number, so the
 * default 0 never fires and a view model must increment the value to repeat the action. Scrolling
 * goes through the dispatcher and, for controls that are not yet loaded, waits for their Loaded
 * event.
 */
namespace Core.GUI.LogViewer
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public static class LogViewerViewBehavior
    {
        #region ScrollToEndRequest
        /// <summary>
        /// Registered with default 0. Only ItemsControl targets react; any other element ignores
        /// it.
        /// </summary>
        public static readonly DependencyProperty ScrollToEndRequestProperty = DependencyProperty.RegisterAttached(
            "ScrollToEndRequest",
            typeof(int),
            typeof(LogViewerViewBehavior),
            new PropertyMetadata(0, OnScrollToEndRequestChanged));

        public static int GetScrollToEndRequest(DependencyObject obj)
        {
            return (int)obj.GetValue(ScrollToEndRequestProperty);
        }

        public static void SetScrollToEndRequest(DependencyObject obj, int value)
        {
            obj.SetValue(ScrollToEndRequestProperty, value);
        }

        private static void OnScrollToEndRequestChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemsControl = d as ItemsControl;
            if (itemsControl == null)
                return;

            if (Equals(e.OldValue, e.NewValue) || (int)e.NewValue <= 0)
                return;

            // Before Loaded the visual tree, and with it the inner ScrollViewer, may not exist
            // yet. The handler removes itself on the first Loaded so the deferred scroll is queued
            // once.
            if (itemsControl.IsLoaded)
            {
                QueueScrollToEnd(itemsControl);
            }
            else
            {
                RoutedEventHandler loadedHandler = null;
                loadedHandler = (sender, args) =>
                {
                    itemsControl.Loaded -= loadedHandler;
                    QueueScrollToEnd(itemsControl);
                };

                itemsControl.Loaded += loadedHandler;
            }
        }

        /// <summary>
        /// ContextIdle runs the scroll after pending layout and render work, so new items are
        /// measured before ScrollToEnd computes the end. The loaded and count checks are repeated
        /// inside because the control can unload or empty in the meantime.
        /// </summary>
        private static void QueueScrollToEnd(ItemsControl itemsControl)
        {
            // Do not bind VerticalOffset back to the ViewModel. That would raise one change event
            // for every rendered pixel and, therefore, many UI-thread round trips per second.
            itemsControl.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.ContextIdle,
                (Action)(() =>
                {
                    if (!itemsControl.IsLoaded || itemsControl.Items.Count == 0)
                        return;

                    ScrollViewer scrollViewer = FindVisualChild<ScrollViewer>(itemsControl);
                    if (scrollViewer != null)
                        scrollViewer.ScrollToEnd();
                }));
        }

        /// <summary>
        /// Depth-first search that tests each child before its descendants and before later
        /// siblings, returning the first match in that order, or null when none exists.
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            int childCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                var typedChild = child as T;
                if (typedChild != null)
                    return typedChild;

                typedChild = FindVisualChild<T>(child);
                if (typedChild != null)
                    return typedChild;
            }

            return default(T);
        }
        #endregion

        #region CloseRequest
        public static readonly DependencyProperty CloseRequestProperty = DependencyProperty.RegisterAttached(
            "CloseRequest",
            typeof(int),
            typeof(LogViewerViewBehavior),
            new PropertyMetadata(0, OnCloseRequestChanged));

        public static int GetCloseRequest(DependencyObject obj)
        {
            return (int)obj.GetValue(CloseRequestProperty);
        }

        public static void SetCloseRequest(DependencyObject obj, int value)
        {
            obj.SetValue(CloseRequestProperty, value);
        }

        private static void OnCloseRequestChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only Window targets react; CloseRequest set on any other element does nothing.
            var window = d as Window;
            if (window == null)
                return;

            if (Equals(e.OldValue, e.NewValue) || (int)e.NewValue <= 0)
                return;

            window.Close();
        }
        #endregion
    }
}
