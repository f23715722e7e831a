// Stand-in for System.Windows.Interactivity.TriggerAction<T>: an action bound to elements of type T.
namespace System.Windows.Interactivity
{
    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }

        internal override void Attach(DependencyObject obj)
        {
            if (obj != null && !(obj is T))
                throw new InvalidOperationException(string.Format("{0} can only be attached to {1}.", GetType().Name, typeof(T).Name));
            base.Attach(obj);
        }
    }
}
