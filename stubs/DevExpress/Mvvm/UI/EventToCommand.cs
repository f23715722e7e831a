// Stand-in for DevExpress.Mvvm.UI.EventToCommand: runs Command when the element raises the event named EventName.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using DevExpress.Mvvm.UI.Interactivity;

namespace DevExpress.Mvvm.UI
{
    public class EventToCommand : Behavior<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(EventToCommand));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            "CommandParameter", typeof(object), typeof(EventToCommand));

        private static readonly MethodInfo HandlerMethod = typeof(EventToCommand).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance);
        private EventInfo eventInfo;
        private Delegate handler;

        public string EventName { get; set; }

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
            eventInfo = AssociatedObject.GetType().GetEvent(EventName ?? "Loaded");
            if (eventInfo == null)
                throw new ArgumentException(string.Format("{0} has no event {1}.", AssociatedObject.GetType().Name, EventName));
            handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, HandlerMethod);
            eventInfo.AddEventHandler(AssociatedObject, handler);
        }

        protected override void OnDetaching()
        {
            if (eventInfo != null)
                eventInfo.RemoveEventHandler(AssociatedObject, handler);
            eventInfo = null;
            handler = null;
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            ICommand command = Command;
            object parameter = CommandParameter;
            if (command != null && command.CanExecute(parameter))
                command.Execute(parameter);
        }
    }
}
