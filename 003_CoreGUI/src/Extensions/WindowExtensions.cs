/*
 * Assigns owners to windows that are not loaded yet, and shows AppError values in message boxes
 * with an icon chosen from the error's severity.
 */
using System;
using System.Windows;
using Core.Logging;
using Core.GUI.ErrorManager;

namespace Core.GUI.Extensions
{
  public static class WindowExtensions
  {
    /// <summary>
    /// The owner comes from parentToForce, else the sender's window, else the application's main
    /// window; with none, the window centers on the screen.
    /// </summary>
    public static void TrySetOwner(this Window window, DependencyObject sender, Window parentToForce = null, bool assureCenterOwner = true)
    {
      try
      {
        if (window is not null && !window.IsLoaded)
        {
          if (parentToForce is not null)
          {
            window.Owner = parentToForce;
          }
          else
          {
            if (sender is not null)
            {
              window.Owner = Window.GetWindow(sender);
            }

            if (window.Owner is null)
            {
              window.Owner = Application.Current?.MainWindow;
              if (window.Owner is null)
              {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Errors while assigning the owner, which WPF rejects in some cases, are logged and not
        // rethrown.
        CoreLog.GetInstance().WriteException(ex);
      }
      finally
      {
        // Runs even after a failure: a window that has an owner and is still unloaded is centered
        // on it unless assureCenterOwner is false.
        if (window is not null && window.Owner is not null && assureCenterOwner && !window.IsLoaded)
        {
          window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
      }
    }
    public static MessageBoxResult ShowMessageBox(this AppError error, string title)
    {
      string message = error?.ToString();
      // A null error or a severity without a case keeps the information icon.
      MessageBoxImage icon = MessageBoxImage.Information;
      if (error is not null)
      {
        switch (error.Severity)
        {
          case SeverityType.Info:
            icon = MessageBoxImage.Information;
            break;
          case SeverityType.Warning:
            icon = MessageBoxImage.Warning;
            break;
          case SeverityType.Error:
            icon = MessageBoxImage.Error;
            break;
          default:
            break;
        }
      }

      return System.Windows.MessageBox.Show(message, title, MessageBoxButton.OK, icon);
    }
  }
}
