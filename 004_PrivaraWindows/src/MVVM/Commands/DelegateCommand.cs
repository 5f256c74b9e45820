/*
 * Adapts caller-supplied delegates into CommandBase commands: the non-generic form passes the raw
 * object parameter, while the generic form casts it to T first. The execute delegate is required
 * and checked in the constructor. The can-execute predicate is optional, and when it is null the
 * command is always enabled.
 */
using System;

namespace Privara.Windows.MVVM.Commands
{
    [Obsolete("Use DelegateCommand<T> Instead.")] 
    public class DelegateCommand : CommandBase
    {
        private Predicate<object> canExecImpl;
        private Action<object> execImpl;

        public DelegateCommand(Action<object> executeImpl) : this(null, executeImpl) { }
        public DelegateCommand(Predicate<object> canExecuteImpl, Action<object> executeImpl)
            : base()
        {
            // Fails at construction with ArgumentNullException rather than later, on the first
            // Execute.
            if (executeImpl == null) throw new ArgumentNullException("DelegateCommand: executeImpl");
            canExecImpl = canExecuteImpl;
            execImpl = executeImpl;
        }

        public override bool CanExecute(object parameter)
        {
            var result = false;

            if(canExecImpl == null)
            {
                result = true;
            }
            else
            {
                result = canExecImpl(parameter);
            }

            return result;
        }

        public override void Execute(object parameter)
        {   
            execImpl(parameter);
        }
    }

    public class DelegateCommand<T> : CommandBase
    {
        private Predicate<T> canExecImpl;
        private Action<T> execImpl;

        public DelegateCommand(Action<T> executeImpl) : this(null, executeImpl) { }
        public DelegateCommand(Predicate<T> canExecuteImpl, Action<T> executeImpl)
            : base()
        {
            if (executeImpl == null) throw new ArgumentNullException("DelegateCommand: executeImpl");
            canExecImpl = canExecuteImpl;
            execImpl = executeImpl;
        }

        public override bool CanExecute(object parameter)
        {
            var result = false;

            if (canExecImpl == null)
            {
                result = true;
            }
            else
            {
                // The cast throws when the parameter is not a T, or when it is null and T is a
                // non-nullable value type; for example, DelegateCommand<int> with a null parameter
                // throws here. Execute casts the same way.
                result = canExecImpl((T)parameter);
            }

            return result;
        }

        public override void Execute(object parameter)
        {
            execImpl((T)parameter);
        }
    }
}
