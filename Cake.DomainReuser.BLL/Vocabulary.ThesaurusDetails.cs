using System;
using System.Collections.Generic;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class Vocabulary
    {
        /// <summary>
        /// The checks of a term renamed or retagged in the thesaurus details, in the working language when it is new.
        /// </summary>
        public bool ValidateTerm(Term term, string name, Term_Tag termTag, HashSet<SemanticItem> clusters, bool checkPatterns,
            out List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings, string accKey, string accAlias, string accShpCode,
            out Term existingTerm, out string errorMessage)
        {
            return ValidateTerm(term, name, termTag, clusters, checkPatterns, out warnings, accKey, accAlias, accShpCode, out existingTerm,
                out errorMessage, null);
        }

        /// <summary>
        /// The thesaurus details' save of a term's advanced fields: the full save with the clusters the details give
        /// (modifyInternalDefaultDomainIfRootInTheOntology stands where the full form's allowChangeClusters does), the term's idioms kept
        /// and no user dictionary entry added; termAlreadyExists tells a name another term has.
        /// </summary>
        public bool CreateOrUpdateTerm(ref Term term, string name, Term_Tag termTag, HashSet<SemanticItem> clusters, Language language,
            bool modifyInternalDefaultDomainIfRootInTheOntology, SemanticItem relationshipType, GenderKind gender, bool allowChangeGender,
            NumberKind number, bool allowChangeNumber, bool synchronize, long appBaseCorpus, long df, double tfxdf, double tf,
            string historyNote, string sources, string classificationCode, string scopeNote, string scopeNoteB, bool belongsToDomain,
            bool flag1, bool flag2, bool flag3, bool revised, bool accentsException, bool customCapitalization,
            out List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings, Action cannotEdit, Action cannotInsert, Action alreadyExists,
            Action patternErrors, out string errorMessage, out Term existingTerm, out bool termAlreadyExists, string accKey, string accAlias,
            string accShpCode)
        {
            return CreateOrUpdateTerm(ref term, name, termTag, clusters, language, modifyInternalDefaultDomainIfRootInTheOntology, relationshipType,
                gender, allowChangeGender, number, allowChangeNumber, synchronize, appBaseCorpus, df, tfxdf, tf, historyNote, sources,
                classificationCode, scopeNote, scopeNoteB, belongsToDomain, flag1, flag2, flag3, revised, accentsException, customCapitalization,
                out warnings, cannotEdit, cannotInsert, alreadyExists, patternErrors, out errorMessage, out existingTerm, out termAlreadyExists,
                accKey, accAlias, accShpCode, term?.Idiom1, term?.Idiom2, term?.Idiom3, term?.Idiom4, false);
        }
    }
}
