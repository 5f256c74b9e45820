/*
 * Implements ICommand directly over an optional predicate and a required action on a typed
 * parameter, leaving enablement updates to WPF's CommandManager rather than to CommandBase.
 */
using System;
using System.Windows.Input;

namespace Core.GUI.MVVM.Commands
{
    public class RelayCommand<T> : ICommand
    {
        #region Readonly Fields
        private readonly Predicate<T> _canExecute;
        private readonly Action<T> _execute;
        #endregion

        #region Constructor
        public RelayCommand(Action<T> execute) : this(null, execute)
        {
        }

        public RelayCommand(Predicate<T> canExecute, Action<T> execute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("DelegateCommand: executeImpl");
            }

            this._canExecute = canExecute;
            this._execute = execute;
        }
        #endregion

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            // A null predicate short-circuits to true; otherwise the parameter goes through
            // SafeCastParameter, which yields default(T) for null or mismatched values.
            return this._canExecute == null || this._canExecute(SafeCastParameter(parameter));
        }

        public void Execute(object parameter)
        {
            this._execute(SafeCastParameter(parameter));
        }

        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested, so they fire whenever WPF
        /// decides to re-query commands, not only when this command's state changes.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }
        #endregion

        private static T SafeCastParameter(object parameter)
        {
            T ret = default;
            if (parameter != null && typeof(T).IsAssignableFrom(parameter.GetType()))
            {
                ret = (T)parameter;
            }
            return ret;
        }

        public void RaiseCanExecuteChanged()
        {
            // Triggers a global re-query that reaches every command subscribed through
            // RequerySuggested, not just this instance.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
