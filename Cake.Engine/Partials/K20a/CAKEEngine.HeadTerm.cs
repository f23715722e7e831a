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
    }
}
