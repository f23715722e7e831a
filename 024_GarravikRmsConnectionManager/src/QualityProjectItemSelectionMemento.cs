/*
 * Holds a snapshot of a block selection: the constructor copies the given items into a new
 * collection, so later changes to the source list do not affect it, and a null source leaves
 * Selection null.
 */
using System.Collections.ObjectModel;
namespace Garravik.RmsConnectionManager
{
    internal class QualityProjectItemSelectionMemento
    {

        private ObservableCollection<BlockItem> _selection;

        public QualityProjectItemSelectionMemento(ObservableCollection<BlockItem> selectedBlockItems)
        {
            if (selectedBlockItems != null)
            {
                _selection = new ObservableCollection<BlockItem>();
                foreach (var blk in selectedBlockItems)
                {
                    _selection.Add(blk);
                }
            }
        }

        public ObservableCollection<BlockItem> Selection
        {
            get
            {
                return _selection;
            }
        }

    }
}
