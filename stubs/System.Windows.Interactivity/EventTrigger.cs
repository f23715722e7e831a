// Stand-in for System.Windows.Interactivity.EventTrigger: runs its actions when the element raises the named event.
using DevExpress.Mvvm.UI.Interactivity;

namespace System.Windows.Interactivity
{
    public class EventTrigger : TriggerBase
    {
        private NamedEventHandler handler;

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
            handler = new NamedEventHandler(AssociatedObject, EventName, InvokeActions);
        }

        protected override void OnDetaching()
        {
            if (handler != null)
                handler.Remove();
            handler = null;
        }
    }
}
