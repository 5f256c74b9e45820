/*
 * Sets the WPF mouse cursor from MouseCursorType values. It applies the cursor to one stored
 * element when there is one, and application-wide through Mouse.OverrideCursor when the element is
 * null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Core.ServiceProviders;

namespace Core.GUI.ServiceProviders
{
    public class MouseCursorServiceProviderHelper : IMouseCursorServiceProvider
    {
        private readonly FrameworkElement _element;

        #region Constructors
        /// <summary>
        /// The casts route Window and Control arguments to the FrameworkElement constructor, which
        /// only stores the element.
        /// </summary>
        public MouseCursorServiceProviderHelper(Window wnd) : this((FrameworkElement)wnd)
        {
        }
        public MouseCursorServiceProviderHelper(Control control) : this((FrameworkElement)control)
        {
        }
        public MouseCursorServiceProviderHelper(FrameworkElement element)
        {
            _element = element;
        }
        /// <summary>
        /// This stores a null element, so this instance always uses the application-wide override.
        /// </summary>
        public MouseCursorServiceProviderHelper() : this((Window)null)
        {
        }
        #endregion //Constructors

        public void SetCursor(MouseCursorType cursorType)
        {
            System.Windows.Input.Cursor cursor = null;
            // Default and any unlisted value leave cursor null. On an element, that clears the
            // local Cursor so the element falls back to the inherited one; for the override, it
            // removes the override. For example, Wait followed by Default restores the normal
            // cursor.
            switch (cursorType)
            {
                case MouseCursorType.AppWait:
                    cursor = Cursors.AppStarting;
                    break;
                case MouseCursorType.Wait:
                    cursor = Cursors.Wait;
                    break;
                case MouseCursorType.Hand:
                    cursor = Cursors.Hand;
                    break;
                case MouseCursorType.Cross:
                    cursor = Cursors.Cross;
                    break;
                case MouseCursorType.No:
                    cursor = Cursors.No;
                    break;
                case MouseCursorType.Default:
                default:
                    break;
            }
            SetCursor(cursor);
        }

        private void SetCursor(System.Windows.Input.Cursor cursor)
        {
            if (_element != null)
            {
                _element.Cursor = cursor;
            }
            else
            {
                Mouse.OverrideCursor = cursor;
            }
        }
    }
}
