using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Cake.Engine
{
    public partial class SemanticItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Whether the item is at the top of the semantics tree (it has no parent item).
        /// </summary>
        public bool IsRoot
        {
            get { return NormalizedSemanticItem_Simple == this; }
        }

        /// <summary>
        /// The terms in the item: for a relationship type the terms of that type, for a cluster the terms in it.
        /// </summary>
        public List<Term> Terms()
        {
            if (Engine == null)
            {
                return new List<Term>();
            }
            return Engine.Terms.Values
                .Where(term => Type == SemanticType.Cluster
                    ? term.Clusters != null && term.Clusters.Contains(this)
                    : term.RSHP_Type == this)
                .ToList();
        }

        /// <summary>
        /// The path from the item's root down to the item itself (the tree's items to open to reach it).
        /// </summary>
        public List<SemanticItem> GetBreadCrumb()
        {
            List<SemanticItem> path = new List<SemanticItem>();
            for (SemanticItem item = this; item != null && !path.Contains(item); item = item.Parent)
            {
                path.Insert(0, item);
            }
            return path;
        }

        /// <summary>
        /// Tells the trees bound to the item that its children changed (one added, moved or deleted).
        /// </summary>
        public void NotifyObservableCollection()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SemanticChildren)));
        }
    }
}
