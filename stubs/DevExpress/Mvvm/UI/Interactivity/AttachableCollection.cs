// Stand-in for the collections of attached objects (DevExpress BehaviorCollection, Blend's TriggerCollection and
// TriggerActionCollection): what is in the collection follows the element the collection is attached to; and the
// attached property that holds such a collection (Interaction's Behaviors and Triggers).
// Also compiled into the System.Windows.Interactivity stand-in.
using System;
using System.Collections.Specialized;
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity
{
    public abstract class AttachableCollection<T> : FreezableCollection<T> where T : DependencyObject
    {
        private DependencyObject associatedObject;

        internal AttachableCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        internal void Attach(DependencyObject obj)
        {
            associatedObject = obj;
            foreach (T item in this)
                Attach(item, obj);
        }

        internal void Detach()
        {
            foreach (T item in this)
                Detach(item);
            associatedObject = null;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (T item in e.OldItems)
                    Detach(item);
            if (e.NewItems != null && associatedObject != null)
                foreach (T item in e.NewItems)
                    Attach(item, associatedObject);
        }

        /// <summary>
        /// An attached property holding such a collection: the collection set on an element is attached to it.
        /// </summary>
        internal static DependencyProperty RegisterAttached(string name, Type collectionType, Type ownerType)
        {
            return DependencyProperty.RegisterAttached(name, collectionType, ownerType, new PropertyMetadata(null, (obj, e) =>
            {
                AttachableCollection<T> oldCollection = e.OldValue as AttachableCollection<T>;
                if (oldCollection != null)
                    oldCollection.Detach();
                AttachableCollection<T> newCollection = e.NewValue as AttachableCollection<T>;
                if (newCollection != null)
                    newCollection.Attach(obj);
            }));
        }

        /// <summary>
        /// The collection an element holds in the attached property, made on first read.
        /// </summary>
        internal static TCollection Get<TCollection>(DependencyObject obj, DependencyProperty property, Func<TCollection> create) where TCollection : AttachableCollection<T>
        {
            TCollection collection = (TCollection)obj.GetValue(property);
            if (collection == null)
            {
                collection = create();
                obj.SetValue(property, collection);
            }
            return collection;
        }

        internal abstract void Attach(T item, DependencyObject obj);

        internal abstract void Detach(T item);

        /// <summary>
        /// Freezable copies are made with the derived type's constructor.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType(), true);
        }
    }
}
