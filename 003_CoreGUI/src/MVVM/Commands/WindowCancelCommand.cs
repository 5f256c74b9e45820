/*
 * A cancel command tied to one window: a null parameter falls back to the window given to the
 * constructor, so it also works from bindings that pass no parameter.
 */
using System.Windows;

namespace Core.GUI.MVVM.Commands
{
	public class WindowCancelCommand : CancelCommand
	{
		public Window Window { get; private set; }
		public WindowCancelCommand(Window w)
		{
			this.Window = w;
		}
		public WindowCancelCommand()
		{
		}

		public override bool CanExecute(object parameter) => base.CanExecute(parameter ?? Window);

		public override void Execute(object parameter)
		{
			if (parameter == null)
			{
				parameter = Window;
			}
			base.Execute(parameter);
		}

		new public static readonly WindowCancelCommand Instance = Singleton<WindowCancelCommand>.Instance;
	}
}
