/*
 * Removes every instance handler attached to a TextBox for its preview left button down, double
 * click and got focus events; null does nothing.
 */
using System.Windows.Controls;

namespace Core.GUI.Extensions
{
  public static class TextBoxExtensions
  {
    public static void RemoveAllHandlers(this TextBox textbox)
    {
      if (textbox is not null)
      {
        UIElementExtensions.RemoveRoutedEventHandlers(textbox, TextBox.PreviewMouseLeftButtonDownEvent);
        UIElementExtensions.RemoveRoutedEventHandlers(textbox, TextBox.MouseDoubleClickEvent);
        UIElementExtensions.RemoveRoutedEventHandlers(textbox, TextBox.GotFocusEvent);
      }
    }
  }
}
