// Stand-in part shared by DevExpress's EventToCommand and Blend's EventTrigger: a handler on the event an element
// has under the given name (Loaded when none is given). Also compiled into the System.Windows.Interactivity stand-in.
using System;
using System.Reflection;
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity
{
    internal static class NamedEvent
    {
        /// <summary>
        /// Adds the handler to the element's event; returns what removes it.
        /// </summary>
        internal static Action AddHandler(DependencyObject source, string eventName, EventHandler onEvent)
        {
            EventInfo eventInfo = source.GetType().GetEvent(eventName ?? "Loaded");
            if (eventInfo == null)
                throw new ArgumentException(string.Format("{0} has no event {1}.", source.GetType().Name, eventName));
            Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, onEvent.Target, onEvent.Method);
            eventInfo.AddEventHandler(source, handler);
            return () => eventInfo.RemoveEventHandler(source, handler);
        }
    }
}
