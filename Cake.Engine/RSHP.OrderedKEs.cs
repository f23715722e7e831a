using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class RSHP
    {
        /// <summary>
        /// The relationship's KEs by concept order: the verb (0) first, then the sides.
        /// </summary>
        public List<KE> KEs_OrderedByConceptOrder
        {
            get { return KEs.OrderBy(k => k.Concept_order).ToList(); }
        }
    }
}
