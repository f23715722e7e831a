using System.Collections.ObjectModel;

namespace Cake.Utilities
{
    /// <summary>
    /// The observable collection the main window keeps the data store's other languages in.
    /// </summary>
    public class ObservableCollectionExtended<T> : ObservableCollection<T>
    {
    }
}
