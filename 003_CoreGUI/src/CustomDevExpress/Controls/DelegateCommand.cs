/*
 * A command that runs caller-supplied delegates, casting the command parameter to T. A missing
 * can-execute predicate means the command is always enabled. A parameter of another type makes the
 * cast throw InvalidCastException.
 */
using Core.GUI.MVVM.Commands;
using System;

namespace Core.GUI.CustomDevExpress.Controls
{
   class DelegateCommand<T> : CommandBase
   {
      readonly Predicate<T> canExecImpl = null;
      readonly Action<T> execImpl;

      public DelegateCommand(Action<T> executeImpl) : this(null, executeImpl)
      {
      }

      public DelegateCommand(Predicate<T> canExecuteImpl, Action<T> executeImpl)
      {
         this.canExecImpl = canExecuteImpl;
         // Requires an execute delegate; passing null throws at construction, not at the first
         // Execute.
         this.execImpl = executeImpl ?? throw new ArgumentNullException("DelegateCommand: executeImpl");
      }

      public override bool CanExecute(object parameter)
      {
         if (canExecImpl == null)
         {
            return true;
         }

         // When T is a value type, a null parameter cannot be cast to it and throws.
         return canExecImpl((T)parameter);
      }

      public override void Execute(object parameter)
      {
         execImpl((T)parameter);
      }
   }
}
