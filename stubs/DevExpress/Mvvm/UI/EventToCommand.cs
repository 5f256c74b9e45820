// Stand-in for DevExpress.Mvvm.UI.EventToCommand, written from the XAML of this tree
// (003_CoreGUI): when the named event of the element fires, Command runs with CommandParameter
// (or, with PassEventArgsToCommand, the event's arguments) if it can execute.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Mvvm.UI
{
    public class EventToCommand : Behavior
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(EventToCommand), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(EventToCommand), new PropertyMetadata(null));

        private EventInfo subscribedEvent;
        private Delegate handler;

        public string EventName { get; set; }

        public bool PassEventArgsToCommand { get; set; }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override void OnAttached()
        {
            subscribedEvent = AssociatedObject.GetType().GetEvent(EventName);
            if (subscribedEvent == null)
            {
                throw new ArgumentException("Event '" + EventName + "' not found on " + AssociatedObject.GetType().FullName + ".");
            }
            // The handler takes (object, EventArgs), which any event of the standard form accepts.
            MethodInfo onEvent = typeof(EventToCommand).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            handler = Delegate.CreateDelegate(subscribedEvent.EventHandlerType, this, onEvent);
            subscribedEvent.AddEventHandler(AssociatedObject, handler);
        }

        protected override void OnDetaching()
        {
            subscribedEvent?.RemoveEventHandler(AssociatedObject, handler);
            subscribedEvent = null;
            handler = null;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            ICommand command = Command;
            object parameter = PassEventArgsToCommand ? e : CommandParameter;
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
