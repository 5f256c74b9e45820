using System;
using System.Windows;
using System.Windows.Controls;
using Core.GUI.MVVM.Commands;

namespace Core.GUI.ErrorManager
{
    /// <summary>
    /// Interaction logic for ErrorManagerWindow.xaml
    /// </summary>
    public partial class ErrorManagerWindow : Window
    {
        /// <summary>
        /// Commands are attached after InitializeComponent because viewModel is the instance
        /// created by the XAML DataContext and is null before it. The user control works on the
        /// same view model, so the messages it sets re-evaluate the window's Copy command.
        /// </summary>
        public ErrorManagerWindow() : base()
        {
            InitializeComponent();
            errorManagerUserControl.viewModel = viewModel;
            errorManagerUserControl.DataContext = viewModel;

            viewModel.CopyCommand =
                new DelegateCommand<object>
                (
                    (param) => CanCopy(),
                    (param) => CopyFunction()
                );

            viewModel.StopCommand =
                new DelegateCommand<object>
                (
                    (param) => StopFunction()
                );

            viewModel.ContinueCommand =
                new DelegateCommand<object>
                (
                    (param) => ContinueFunction()
                );
        }

        public void Init(Exception exception, string errorMessageToShow = null, bool basicGUI = false)
        {
            errorManagerUserControl.Init(exception, errorMessageToShow, basicGUI);
        }

        /// <summary>
        /// Reads the message from the user control, not from viewModel, so the copied text is what
        /// that control shows.
        /// </summary>
        private bool CanCopy()
        {
            return !string.IsNullOrWhiteSpace(errorManagerUserControl.CurrentErrorMessage);
        }

        private void CopyFunction()
        {
            System.Windows.Clipboard.SetText(this.errorManagerUserControl.CurrentErrorMessage);
        }

        private void StopFunction()
        {
            // Setting DialogResult closes a window opened with ShowDialog; false means stop, true
            // means continue.
            this.DialogResult = false;
        }

        private void ContinueFunction()
        {
            this.DialogResult = true;
        }
    }
}
