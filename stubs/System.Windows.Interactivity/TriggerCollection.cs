// Stand-in for System.Windows.Interactivity.TriggerCollection: the triggers attached to one element.
using System.Collections.Specialized;

namespace System.Windows.Interactivity
{
    public sealed class TriggerCollection : FreezableCollection<TriggerBase>
    {
        private DependencyObject associatedObject;

        internal TriggerCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        internal void Attach(DependencyObject obj)
        {
            associatedObject = obj;
            foreach (TriggerBase trigger in this)
                trigger.Attach(obj);
        }

        internal void Detach()
        {
            foreach (TriggerBase trigger in this)
                trigger.Detach();
            associatedObject = null;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (TriggerBase trigger in e.OldItems)
                    trigger.Detach();
            if (e.NewItems != null && associatedObject != null)
                foreach (TriggerBase trigger in e.NewItems)
                    trigger.Attach(associatedObject);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerCollection();
        }
    }
}
