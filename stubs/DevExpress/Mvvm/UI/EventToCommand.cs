// Stand-in for DevExpress.Mvvm.UI.EventToCommand: runs Command when the element raises the event named EventName.
using System;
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

        private Action removeHandler;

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
            removeHandler = NamedEvent.AddHandler(AssociatedObject, EventName, OnEvent);
        }

        protected override void OnDetaching()
        {
            if (removeHandler != null)
                removeHandler();
            removeHandler = null;
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            ICommand command = Command;
            object parameter = CommandParameter;
            // The command gets only CommandParameter and never the event's arguments, whereas
            // DevExpress can pass them when PassEventArgsToCommand is set.
            if (command != null && command.CanExecute(parameter))
                command.Execute(parameter);
        }
    }
}
