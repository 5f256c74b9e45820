/*
 * Shows a modal error window for an exception and a message, and returns the dialog result, which
 * is false when the dialog closes without one. The window centers on the owner when one is given.
 */
using Core.GUI.Extensions;
using System;
using System.Windows;

namespace Core.GUI.ErrorManager
{
  public static class ErrorManager
  {
    public static bool ShowError(Exception exception, string errorMessageToShow, Window owner, bool basicGUI = false)
    {
      var view = new ErrorManagerWindow();
      bool result = false;
      if (view is not null)
      {
        view.Init(exception, errorMessageToShow, basicGUI);
        if (owner is not null)
        {
          try
          {
            // If WPF rejects the owner, the catch centers the window on the screen instead.
            view.Owner = owner;
            view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
          }
          catch (Exception)
          {
            view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
          }
        }
        else
        {
          view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        result = view.ShowDialog().GetValueOrDefault();
      }

      return result;
    }
  }
}
