// Stand-in part shared by DevExpress's EventToCommand and Blend's EventTrigger: a handler on the event an element
// has under the given name (Loaded when none is given). Also compiled into the System.Windows.Interactivity stand-in.
using System;
using System.Reflection;
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity
{
    internal sealed class NamedEventHandler
    {
        private static readonly MethodInfo HandlerMethod = typeof(NamedEventHandler).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance);
        private readonly DependencyObject source;
        private readonly Action<EventArgs> onEvent;
        private readonly EventInfo eventInfo;
        private readonly Delegate handler;

        internal NamedEventHandler(DependencyObject source, string eventName, Action<EventArgs> onEvent)
        {
            eventInfo = source.GetType().GetEvent(eventName ?? "Loaded");
            if (eventInfo == null)
                throw new ArgumentException(string.Format("{0} has no event {1}.", source.GetType().Name, eventName));
            this.source = source;
            this.onEvent = onEvent;
            handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, HandlerMethod);
            eventInfo.AddEventHandler(source, handler);
        }

        internal void Remove()
        {
            eventInfo.RemoveEventHandler(source, handler);
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            onEvent(eventArgs);
        }
    }
}
