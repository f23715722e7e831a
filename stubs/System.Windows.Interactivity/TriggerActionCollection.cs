// Stand-in for System.Windows.Interactivity.TriggerActionCollection: the actions one trigger runs.
using System.Collections.Specialized;

namespace System.Windows.Interactivity
{
    public class TriggerActionCollection : FreezableCollection<TriggerAction>
    {
        private DependencyObject associatedObject;

        internal TriggerActionCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        internal void Attach(DependencyObject obj)
        {
            associatedObject = obj;
            foreach (TriggerAction action in this)
                action.Attach(obj);
        }

        internal void Detach()
        {
            foreach (TriggerAction action in this)
                action.Detach();
            associatedObject = null;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (TriggerAction action in e.OldItems)
                    action.Detach();
            if (e.NewItems != null && associatedObject != null)
                foreach (TriggerAction action in e.NewItems)
                    action.Attach(associatedObject);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerActionCollection();
        }
    }
}
