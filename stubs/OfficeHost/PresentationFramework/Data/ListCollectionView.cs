// Stand-in for System.Windows.Data.ListCollectionView (WPF, not in Mono): the view over a list that a grid shows: the
// list's items that its filter accepts, ordered by its sort descriptions; they are taken again when the filter or the
// sort descriptions change, when the list changes and on Refresh. The current item and grouping are not kept.
namespace System.Windows.Data
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    public class ListCollectionView : ICollectionView
    {
        private readonly IList list;
        private Predicate<object> filter;
        private List<object> shown;

        public ListCollectionView(IList list)
        {
            this.list = list;
            SortDescriptions = new SortDescriptionCollection();
            ((INotifyCollectionChanged)SortDescriptions).CollectionChanged += (sender, e) => Refresh();
            if (list is INotifyCollectionChanged changing)
            {
                changing.CollectionChanged += (sender, e) => Refresh();
            }
            Refresh();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public Predicate<object> Filter
        {
            get { return filter; }
            set { filter = value; Refresh(); }
        }

        public SortDescriptionCollection SortDescriptions { get; private set; }

        public IEnumerator GetEnumerator() => shown.GetEnumerator();

        public void Refresh()
        {
            shown = list.Cast<object>().Where(item => filter == null || filter(item)).ToList();
            if (SortDescriptions.Count > 0)
            {
                shown.Sort(Compare);
            }
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private int Compare(object x, object y)
        {
            foreach (SortDescription sort in SortDescriptions)
            {
                int order = Comparer.Default.Compare(Value(x, sort.PropertyName), Value(y, sort.PropertyName));
                if (order != 0)
                {
                    return sort.Direction == ListSortDirection.Ascending ? order : -order;
                }
            }
            return 0;
        }

        private static object Value(object item, string propertyName) => TypeDescriptor.GetProperties(item)[propertyName]?.GetValue(item);

        bool ICollectionView.CanFilter => true;
        bool ICollectionView.CanSort => true;
        bool ICollectionView.CanGroup => false;
        IEnumerable ICollectionView.SourceCollection => list;
        bool ICollectionView.IsEmpty => shown.Count == 0;
        bool ICollectionView.Contains(object item) => shown.Contains(item);
        ReadOnlyObservableCollection<object> ICollectionView.Groups => null;

        // The current item, the culture, grouping and deferred refresh are not kept by this view.
        CultureInfo ICollectionView.Culture { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        object ICollectionView.CurrentItem => throw new NotSupportedException();
        int ICollectionView.CurrentPosition => throw new NotSupportedException();
        ObservableCollection<GroupDescription> ICollectionView.GroupDescriptions => throw new NotSupportedException();
        bool ICollectionView.IsCurrentAfterLast => throw new NotSupportedException();
        bool ICollectionView.IsCurrentBeforeFirst => throw new NotSupportedException();
        event EventHandler ICollectionView.CurrentChanged { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
        event CurrentChangingEventHandler ICollectionView.CurrentChanging { add => throw new NotSupportedException(); remove => throw new NotSupportedException(); }
        IDisposable ICollectionView.DeferRefresh() => throw new NotSupportedException();
        bool ICollectionView.MoveCurrentTo(object item) => throw new NotSupportedException();
        bool ICollectionView.MoveCurrentToFirst() => throw new NotSupportedException();
        bool ICollectionView.MoveCurrentToLast() => throw new NotSupportedException();
        bool ICollectionView.MoveCurrentToNext() => throw new NotSupportedException();
        bool ICollectionView.MoveCurrentToPosition(int position) => throw new NotSupportedException();
        bool ICollectionView.MoveCurrentToPrevious() => throw new NotSupportedException();
    }
}
