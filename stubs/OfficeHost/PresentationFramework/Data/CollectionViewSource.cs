// Stand-in for System.Windows.Data.CollectionViewSource (WPF, not in Mono): gives a view over the list set as its
// source.
namespace System.Windows.Data
{
    using System.Collections;
    using System.ComponentModel;

    public class CollectionViewSource
    {
        private object source;

        public object Source
        {
            get { return source; }
            set { source = value; View = new ListCollectionView((IList)value); }
        }

        public ICollectionView View { get; private set; }
    }
}
