// Stand-in for System.Windows.Interactivity.TriggerAction: an action that a trigger runs on its element.
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract class TriggerAction : Animatable
    {
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register(
            "IsEnabled", typeof(bool), typeof(TriggerAction), new FrameworkPropertyMetadata(true));

        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        protected DependencyObject AssociatedObject { get; private set; }

        /// <summary>
        /// Unlike the library, attaching to a second element does not throw here, and there are no
        /// OnAttached or OnDetaching hooks.
        /// </summary>
        internal virtual void Attach(DependencyObject obj)
        {
            AssociatedObject = obj;
        }

        internal void Detach()
        {
            AssociatedObject = null;
        }

        internal void CallInvoke(object parameter)
        {
            if (IsEnabled)
                Invoke(parameter);
        }

        /// <summary>
        /// Freezable copies are made with the derived type's parameterless constructor.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }

        protected abstract void Invoke(object parameter);
    }
}
