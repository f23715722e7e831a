using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// The term a variant was made from; the term itself when it is no variant.
        /// </summary>
        public Term GetOriginalTermOrMyselfIfNotFound
        {
            get { return OriginalTermOfVariability ?? this; }
        }

        /// <summary>
        /// The engine's live variants made from this term.
        /// </summary>
        public List<Term> GetSubTermsAsVariabilityTerms
        {
            get { return Engine.Terms.Values.Where(term => term.IsVariabilityTermOf(this) && term.State != Enums.CAKEElementState.Deleted).ToList(); }
        }

        /// <summary>
        /// Takes the term out of the engine's terms (when it is the one held there), as a term just made and not kept.
        /// </summary>
        public void Remove()
        {
            Term held;
            if (Engine != null && Engine.Terms.TryGetValue(InternalCode, out held) && held == this)
            {
                Engine.Terms.Remove(InternalCode);
            }
            State = Enums.CAKEElementState.REMOVED;
        }
    }
}
