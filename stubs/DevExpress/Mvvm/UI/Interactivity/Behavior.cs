// Stand-in for DevExpress.Mvvm.UI.Interactivity.Behavior: something attached to an element through Interaction.Behaviors.
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace DevExpress.Mvvm.UI.Interactivity
{
    public abstract class Behavior : Animatable
    {
        public DependencyObject AssociatedObject { get; private set; }

        public bool IsAttached
        {
            get { return AssociatedObject != null; }
        }

        public void Attach(DependencyObject obj)
        {
            if (AssociatedObject == obj)
                return;
            AssociatedObject = obj;
            OnAttached();
        }

        public void Detach()
        {
            if (AssociatedObject == null)
                return;
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        /// <summary>
        /// Freezable copies are made with the derived type's parameterless constructor.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }
}
