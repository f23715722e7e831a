using System.Collections.Generic;
using System.Linq;

namespace Cake.Utilities
{
    /// <summary>
    /// Picks one text among several (a column, an attribute, a project area).
    /// </summary>
    public partial class GenericStringSelectorWindow : SelectorWindowBase
    {
        public void Init(IEnumerable<string> items, string singular, string plural, string selected, bool allowEmpty)
        {
            List<string> texts = (items ?? Enumerable.Empty<string>()).ToList();
            Fill(texts, plural, texts.Contains(selected) ? selected : null);
        }

        /// <summary>
        /// The text picked (null when none).
        /// </summary>
        public string SelectedAttribute
        {
            get { return List.SelectedItem as string; }
        }
    }
}
