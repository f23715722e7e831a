using System.Collections.ObjectModel;
using System.Linq;

namespace Cake.Engine
{
    public partial class CakeIntegerDictionary<T>
    {
        private ObservableCollection<T> observableCollection;

        /// <summary>
        /// The views bound to the dictionary follow its changes while this is set.
        /// </summary>
        public bool WorksAsObservable { get; set; }

        /// <summary>
        /// Makes the views bound to the dictionary follow its changes.
        /// </summary>
        public void CheckCollectionIsObservable()
        {
            WorksAsObservable = true;
        }

        /// <summary>
        /// The elements as one collection that the grids bind to. The same collection is handed out each
        /// time; it is brought in line with the dictionary when elements were added or removed since.
        /// </summary>
        public ObservableCollection<T> ObservableCollection
        {
            get
            {
                if (observableCollection == null)
                {
                    observableCollection = new ObservableCollection<T>(Values);
                }
                else if (observableCollection.Count != Count || observableCollection.Any(element => !ContainsValue(element)))
                {
                    observableCollection.Clear();
                    foreach (T element in Values)
                    {
                        observableCollection.Add(element);
                    }
                }
                return observableCollection;
            }
        }
    }
}
