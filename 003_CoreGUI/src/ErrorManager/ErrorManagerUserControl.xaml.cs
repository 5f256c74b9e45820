/*
 * Keeps a short and a detailed error message in the view model. Init fills both from an optional
 * exception and caller text, and the toggle switch handlers choose which one is current. Init
 * should run before the switch is used, because the handlers only copy what Init stored.
 */
using Core.Extensions;
using System;
using System.Windows;
using DevExpress.Xpf.Editors;

namespace Core.GUI.ErrorManager
{
  /// <summary>
  /// Interaction logic for ErrorManagerUserControl.xaml
  /// </summary>
  public partial class ErrorManagerUserControl
  {
    public string CurrentErrorMessage
    {
      get
      {
        return viewModel.CurrentErrorMessage;
      }
    }

    private readonly string _DefaultErrorMessage = Properties.Resources.ErrorManager_DefaultErrorMessage;
    public ErrorManagerUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Blank or whitespace caller text falls back to the default resource message, whether or not
    /// an exception is given.
    /// </summary>
    public void Init(Exception exception = null, string errorMessageToShow = null, bool basicGUI = false)
    {
      viewModel.ShowBasicGUI = basicGUI;

      if (exception is not null)
      {
        if (!string.IsNullOrWhiteSpace(errorMessageToShow))
        {
          viewModel.BasicErrorMessage = errorMessageToShow;
        }
        else
        {
          viewModel.BasicErrorMessage = _DefaultErrorMessage;
        }

        //Guardamos el mensaje en profundidad
        if (!string.IsNullOrWhiteSpace(exception.Message))
        {
          // The detail falls back from the exception's own message to its direct inner exception's
          // message, then to empty; deeper inner exceptions are not read.
          viewModel.FullErrorMessage = exception.Message;
        }
        else if (!string.IsNullOrWhiteSpace(exception.InnerException?.Message))
        {
          viewModel.FullErrorMessage = exception.InnerException.Message;
        }
        else
        {
          viewModel.FullErrorMessage = string.Empty;
        }
      }
      else
      {
        viewModel.FullErrorMessage = string.Empty;

        if (!string.IsNullOrWhiteSpace(errorMessageToShow))
        {
          viewModel.BasicErrorMessage = errorMessageToShow;
        }
        else
        {
          viewModel.BasicErrorMessage = _DefaultErrorMessage;
        }
      }
    }

    /// <summary>
    /// Switching on shows the detailed message, and switching off shows the short one.
    /// </summary>
    private void ToggleSwitch_Checked(object sender, RoutedEventArgs e)
    {
      viewModel.CurrentErrorMessage = viewModel.FullErrorMessage;
    }

    private void ToggleSwitch_Unchecked(object sender, RoutedEventArgs e)
    {
      viewModel.CurrentErrorMessage = viewModel.BasicErrorMessage;
    }
  }
}
