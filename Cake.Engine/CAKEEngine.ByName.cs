using System;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The semantic item with that name (any case when IgnoreCase); null when there is none.
        /// </summary>
        public SemanticItem SemanticItemFromName(string Name, bool IgnoreCase)
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                return null;
            }
            StringComparison comparison = IgnoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            return Semantics.Values.FirstOrDefault(item => string.Equals(item.Name, Name.Trim(), comparison));
        }

        /// <summary>
        /// The live term with that name and word type in any language; null when there is none.
        /// </summary>
        public Term Term(string Name, Term_Tag Kind, bool IgnoreAccents)
        {
            return Term(Name, Kind, IgnoreAccents, null);
        }
    }
}
