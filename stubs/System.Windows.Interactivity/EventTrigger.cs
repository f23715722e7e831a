// Stand-in for System.Windows.Interactivity.EventTrigger: runs its actions when the element raises the named event.
using DevExpress.Mvvm.UI.Interactivity;

namespace System.Windows.Interactivity
{
    public class EventTrigger : TriggerBase
    {
        private Action removeHandler;

        /// <summary>
        /// Without a name, EventName stays null in this stub, unlike System.Windows.Interactivity,
        /// where it defaults to Loaded.
        /// </summary>
        public EventTrigger()
        {
        }

        public EventTrigger(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; set; }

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
            InvokeActions(eventArgs);
        }
    }
}
