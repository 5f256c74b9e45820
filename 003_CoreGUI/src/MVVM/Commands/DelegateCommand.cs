/*
 * Adapts a pair of delegates to CommandBase: the command parameter is cast to T, then passed to
 * the optional predicate for enablement and to the required action for execution.
 */
using System;

namespace Core.GUI.MVVM.Commands
{
    /// <summary>
    /// A command that runs the given delegates with a typed parameter.
    /// </summary>
    public class DelegateCommand<T> : CommandBase
    {
        private Predicate<T> canExecImpl;
        private Action<T> execImpl;

        public DelegateCommand(Action<T> executeImpl) : this(null, executeImpl)
        {
        }

        public DelegateCommand(Predicate<T> canExecuteImpl, Action<T> executeImpl)
        {
            // The action is required and fails here at construction; only the predicate may be
            // null, which leaves the command always enabled.
            if (executeImpl == null)
            {
                throw new ArgumentNullException("DelegateCommand: executeImpl");
            }

            this.canExecImpl = canExecuteImpl;
            this.execImpl = executeImpl;
        }

        public override bool CanExecute(object parameter)
        {
            bool canExec = false;
            if(this.canExecImpl == null)
            {
                canExec = true;
            }
            else
            {
                canExec = this.canExecImpl(SafeCastParameter(parameter));
            }
            return canExec;
        }

        public override void Execute(object parameter)
        {
            this.execImpl(SafeCastParameter(parameter));
        }

        /// <summary>
        /// Returns default(T) when the parameter is null or not assignable to T, so a mismatch
        /// reaches the delegates instead of throwing; for T of int and a string "5", the delegates
        /// receive 0.
        /// </summary>
        private static T SafeCastParameter(object parameter)
        {
            T ret = default;
            if(parameter != null && typeof(T).IsAssignableFrom(parameter.GetType()))
            {
                ret = (T)parameter;
            }
            return ret;
        }
    }
}
