/*
 * Two commands that cancel a WPF dialog by setting its DialogResult to false and then closing it.
 * WindowCancelCommand acts on the window given to its constructor, while the shared
 * CancelCommand.Instance acts on a window passed as the command parameter. Both report themselves
 * as always executable.
 */
using System.Windows;

namespace Privara.Windows.MVVM.Commands
{
    public class WindowCancelCommand : CommandBase
    {
        public Window Window { get; private set; }
        public WindowCancelCommand(Window w)
            : base()
        {
            Window = w;
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                Window.DialogResult = false;
                if (Window.DialogResult.HasValue)
                {
                    Window.Close();
                }
            }
        }
    }

    public class CancelCommand : CommandBase
    {
        public static readonly CancelCommand Instance = new CancelCommand();

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            // Any parameter that is not a Window, including null, is ignored without error.
            if(parameter != null && parameter is Window)
            {
                var window = parameter as Window;

                window.DialogResult = false;
                if (window.DialogResult.HasValue)
                {
                    window.Close();
                }
            }
        }
    }
}
