/*
 * Sets a window's cursor and turns on ForceCursor, so child elements cannot override it; a null
 * window is ignored.
 */
using System.Windows;
using System.Windows.Input;

namespace Core.GUI.Cursor
{
    public static class CursorManager
    {
        public static void SetWindowCursor(Window callingWindow, System.Windows.Input.Cursor cursor)
        {
            if (callingWindow != null)
            {
                callingWindow.Cursor = cursor;
                callingWindow.ForceCursor = true;
            }
        }
    }
}
