using System;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Core.GUI.Dispatching
{
	public static class CallbackManager
	{
		/// <summary>
		/// Runs the WPF implementation of doevents on the thread of the <paramref name="dispatcher"/>
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void DoEvents(Dispatcher? dispatcher, DispatcherPriority priority = DispatcherPriority.Background)
		{
			// A null dispatcher means the calling thread's own dispatcher.
			dispatcher = dispatcher ?? Dispatcher.CurrentDispatcher;
			if (dispatcher != null)
			{
				if (dispatcher.CheckAccess())
				{
					DoEvents_Private(dispatcher, priority);
				}
				else
				{
					// From another thread the pump is only queued on the dispatcher's thread and
					// this call returns without waiting.
					dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => { DoEvents_Private(dispatcher, priority); }));
				}
			}
		}
		private static void DoEvents_Private(Dispatcher? dispatcher, DispatcherPriority priority = DispatcherPriority.Background)
		{
			dispatcher = dispatcher ?? Dispatcher.CurrentDispatcher;
			if (dispatcher != null)
			{
				// Pushes a nested frame that ends when the queued ExitFrame runs, so everything
				// queued at or above the given priority is processed first.
				var frame = new DispatcherFrame();
				dispatcher.BeginInvoke(priority, new DispatcherOperationCallback(ExitFrame), frame);
				try
				{
					// PushFrame throws InvalidOperationException when processing is suspended or
					// the dispatcher is shutting down; the pump is then skipped.
					Dispatcher.PushFrame(frame);
				}
				catch(InvalidOperationException)
				{
				}
			}
		}
		private static object ExitFrame(object f)
		{
			((DispatcherFrame)f).Continue = false;
			return null;
		}
		/// <summary>
		/// Runs the callback on the dispatcher once it is idle; without a callback it only waits for idle
		/// </summary>
		public static void WaitForApplicationIdleToExecuteCallback(Action? callback, Dispatcher? dispatcher = null)
		{
			DispatcherPriority priority = DispatcherPriority.ApplicationIdle;
			dispatcher = dispatcher ?? Dispatcher.CurrentDispatcher;
			// On the dispatcher's own thread ApplicationIdle is lowered to Background, since a
			// synchronous Invoke there executes directly.
			if (dispatcher.CheckAccess())
			{
				priority = DispatcherPriority.Background;
			}
			callback = callback ?? new Action(() => { DoEvents(dispatcher, priority); });
			try
			{
				dispatcher.Invoke(priority, callback);
			}
			catch (InvalidOperationException)
			{//Switching applications, no pump found
			}
		}
		public static void WaitForApplicationIdle(Dispatcher? dispatcher = null)
		{
			WaitForApplicationIdleToExecuteCallback(null, dispatcher);
		}
		/// <summary>
		/// Runs the worker async and waits for runworkercompleted before returning
		/// </summary>
		/// <param name="worker"></param>
		/// <param name="argument"></param>
		/// <param name="allowVisualInteraction">By default this disables visual interaction until RunWorkerCompleted returns / completes</param>
		public static void RunWorkerAsyncAndWaitForBackGroundWorkerToFinishWithGUIEvents(this System.ComponentModel.BackgroundWorker worker,
			object argument = null,
			Dispatcher? dispatcher = null, InputManager inputManager = null,
			bool allowVisualInteraction = false)
		{
			// A null or already busy worker is ignored and the call returns at once.
			if (worker != null && !worker.IsBusy)
			{
				dispatcher = dispatcher ?? Dispatcher.CurrentDispatcher;
				inputManager = inputManager ?? InputManager.Current;
				if (!allowVisualInteraction)//maybe less work to clear it out 
				{
					inputManager.PreProcessInput += Current_PreProcessInput;
				}
				try
				{
					DoEvents(dispatcher, DispatcherPriority.Background);
					worker.RunWorkerAsync(argument);
					// Keeps pumping until the worker, including its RunWorkerCompleted handler on this
					// thread, finishes; meanwhile every input event is cancelled unless visual
					// interaction is allowed.
					while (worker.IsBusy)
					{
						DoEvents(dispatcher, DispatcherPriority.Background);
					}
				}
				finally
				{
					if (!allowVisualInteraction)//enable back visual interactions
					{
						// The handler must be removed on completion, or all input to the application
						// stays blocked; this also runs when the pumping above throws.
						inputManager.PreProcessInput -= Current_PreProcessInput;
					}
				}
				DoEvents(dispatcher, DispatcherPriority.Background);

			}
		}

		private static void Current_PreProcessInput(object? sender, PreProcessInputEventArgs? e)
		{
			e?.Cancel();
		}
	}
}
