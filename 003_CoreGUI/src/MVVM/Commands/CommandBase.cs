using System;
using System.Windows.Input;

namespace Core.GUI.MVVM.Commands
{
    /// <summary>
    /// Base of the commands: derived commands decide CanExecute and Execute, and tell bound
    /// controls to ask CanExecute again through RaiseCanExecuteChanged.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
