using System;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The semantic item of that kind with that name (any case when IgnoreCase); null when there is none.
        /// </summary>
        public SemanticItem SemanticItemFromNameAndType(string Name, SemanticType Type, bool IgnoreCase)
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                return null;
            }
            StringComparison comparison = IgnoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            return Semantics.Values.FirstOrDefault(item => item.Type == Type && string.Equals(item.Name, Name.Trim(), comparison));
        }
    }
}
