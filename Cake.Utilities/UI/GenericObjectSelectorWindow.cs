using System.Collections.Generic;
using System.Linq;

namespace Cake.Utilities
{
    /// <summary>
    /// Picks one object among several, shown by their texts.
    /// </summary>
    public partial class GenericObjectSelectorWindow : SelectorWindowBase
    {
        public void Init(List<GenericItem> items, string singular, string plural, string selectedText, string emptyText, bool allowEmpty)
        {
            List<GenericItem> entries = items ?? new List<GenericItem>();
            Fill(entries, plural, entries.FirstOrDefault(i => i.Text == selectedText));
        }

        /// <summary>
        /// The object of the entry picked (null when none).
        /// </summary>
        public object SelectedAttribute
        {
            get { return (List.SelectedItem as GenericItem)?.Value; }
        }
    }
}
