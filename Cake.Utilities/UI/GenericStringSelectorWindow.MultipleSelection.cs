using System.Collections.Generic;
using System.Linq;

namespace Cake.Utilities
{
    public partial class GenericStringSelectorWindow
    {
        /// <summary>
        /// The texts picked (empty when none).
        /// </summary>
        public List<string> SelectedAttributes
        {
            get { return List.SelectedItems.OfType<string>().ToList(); }
        }
    }
}
