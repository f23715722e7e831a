// Stand-in for DevExpress.Mvvm.UI.Interactivity.BehaviorCollection: the behaviors attached to one element.
using System.Collections.Specialized;
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity
{
    public class BehaviorCollection : FreezableCollection<Behavior>
    {
        private DependencyObject associatedObject;

        internal BehaviorCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        internal void Attach(DependencyObject obj)
        {
            associatedObject = obj;
            foreach (Behavior behavior in this)
                behavior.Attach(obj);
        }

        internal void Detach()
        {
            foreach (Behavior behavior in this)
                behavior.Detach();
            associatedObject = null;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (Behavior behavior in e.OldItems)
                    behavior.Detach();
            if (e.NewItems != null && associatedObject != null)
                foreach (Behavior behavior in e.NewItems)
                    behavior.Attach(associatedObject);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new BehaviorCollection();
        }
    }
}
