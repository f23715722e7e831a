using System.Collections.Generic;

namespace Cake.Utilities
{
    public partial class GenericStringSelectorWindow
    {
        /// <summary>
        /// The Excel wizard's call: the texts' descriptions and the window title, when given, are not shown;
        /// one text is picked.
        /// </summary>
        public void Init(IEnumerable<string> items, string singular, string plural, string selected, bool allowEmpty,
            IDictionary<string, string> descriptions, string title, bool multipleSelection)
        {
            Init(items, singular, plural, selected, allowEmpty);
        }
    }
}
