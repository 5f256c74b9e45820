/*
 * Adapts an optional enablement function and a required action to CommandBase, ignoring the
 * command parameter in both.
 */
using System;

namespace Core.GUI.MVVM.Commands
{
    /// <summary>
    /// A command that runs the given delegates without a parameter.
    /// </summary>
    public class DelegateCommandNoParam : CommandBase
    {
        private Func<bool> canExecImpl;
        private Action execImpl;

        public DelegateCommandNoParam(Action executeImpl) : this(null, executeImpl)
        {
        }

        public DelegateCommandNoParam(Func<bool> canExecuteImpl, Action executeImpl)
        {
            // Fails at construction rather than at the first Execute when no action is given.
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
            // A missing enablement function means the command is always enabled.
            if (this.canExecImpl == null)
            {
                canExec = true;
            }
            else
            {
                canExec = this.canExecImpl();
            }
            return canExec;
        }

        /// <summary>
        /// The parameter supplied by the binding is discarded.
        /// </summary>
        public override void Execute(object parameter)
        {
            this.execImpl();
        }
    }

}
