using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The knowledge element in the SCM of the first head term of the element's term (the entry a synonym stands
        /// for); the element itself when its term has no head term or that one is in no SCM element.
        /// </summary>
        public KE SCM_FirstHeadTermForTerm(KE ke)
        {
            Term head = ke?.Term?.FirstHeadTerm();
            return head?.MyKEsInSCM().FirstOrDefault() ?? ke;
        }

        /// <summary>
        /// The SCM element of the term's first head term; the term's own first SCM element when it has no head term
        /// in one (null when neither is).
        /// </summary>
        public KE SCM_FirstHeadTermForTerm(Term Term)
        {
            Term head = Term?.FirstHeadTerm();
            return head?.MyKEsInSCM().FirstOrDefault() ?? Term?.MyKEsInSCM().FirstOrDefault();
        }

        /// <summary>
        /// Whether the element's term is a root of the type's tree.
        /// </summary>
        public bool SCM_TermIsRoot(SemanticItem RSHP_Type, KE KE)
        {
            return KE != null && SCM_TermIsRoot(RSHP_Type, KE.Term);
        }
    }
}
