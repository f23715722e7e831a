using System;
using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class Vocabulary
    {
        /// <summary>
        /// Classifies the term under the term tag, as ValidateTerm allows it (message says why not). False, with
        /// nothing changed, for no term or tag, or a term loaded from a library.
        /// </summary>
        public bool UpdateTermTag(Term term, Term_Tag termTag, ref string message)
        {
            if (term == null || termTag == null || !term.CanChangeElement_TakingIntoAccountLibrary())
            {
                return false;
            }
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings;
            Term existingTerm;
            string errorMessage;
            if (!ValidateTerm(term, term.Name, termTag, null, true, out warnings, term.Acc_Key, term.Acc_Alias, term.Acc_ShpCode,
                out existingTerm, out errorMessage, term.Language))
            {
                message = errorMessage;
                return false;
            }
            term.Kind = termTag;
            SubstitutesRepository.MarkModified(term);
            term.NotifyMySelfPropertyChanged();
            return true;
        }

        /// <summary>
        /// Makes the term one of the domain's. False, with nothing changed, for no term or a term loaded from a library.
        /// </summary>
        public bool IncludeTermToDomain(Term term)
        {
            if (term == null || !term.CanChangeElement_TakingIntoAccountLibrary())
            {
                return false;
            }
            term.BelongsToDomain = true;
            SubstitutesRepository.MarkModified(term);
            term.NotifyMySelfPropertyChanged();
            return true;
        }
    }
}
