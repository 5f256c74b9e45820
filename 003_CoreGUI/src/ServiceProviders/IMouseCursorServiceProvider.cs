/*
 * Sets the mouse cursor from a fixed set of kinds, Default through No, so callers never handle WPF
 * cursor objects.
 */
namespace Core.GUI.ServiceProviders
{
    public interface IMouseCursorServiceProvider
    {
        void SetCursor(MouseCursorType cursorType);
    }

    public enum MouseCursorType
    {
        Default,
        AppWait,
        Wait,
        Hand,
        Cross,
        No
    }
}
