// Quarinor.Authoring.Controls: the term list that the authoring assistant offers.
using System.Collections.Generic;
using System.Linq;
using Quarinor.Face.Authoring;

namespace Quarinor.Authoring.Controls
{
    public class RichTextBoxEx_Prueba
    {
        /// <summary>
        /// Simple terms first, then compound terms; of terms with the same name the first is kept.
        /// Null when neither list is given.
        /// </summary>
        public static List<TermsAssistantItem> GetSortedListForTerms(List<TermsAssistantItem> simpleTerms, List<TermsAssistantItem> compoundTerms)
        {
            if (simpleTerms == null && compoundTerms == null)
                return null;
            IEnumerable<TermsAssistantItem> terms = (simpleTerms ?? new List<TermsAssistantItem>()).Concat(compoundTerms ?? new List<TermsAssistantItem>());
            HashSet<string> names = new HashSet<string>();
            return terms.Where(term => term != null && names.Add(term.TermName ?? string.Empty)).ToList();
        }
    }
}
