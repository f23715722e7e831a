/*
 * Looks up live terms by their ACC key or SharePoint code. For an import, it merges an existing
 * term's text values with the imported ones, then passes every value on to CreateOrUpdateTerm with
 * the same arguments except hasExcelPriority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class Vocabulary
    {
        /// <summary>
        /// The live terms whose ACC key is that one.
        /// </summary>
        public HashSet<Term> GetTermsWithThisAccKey(string accKey)
        {
            // Only the Deleted state is excluded, so terms in any other state count. A null accKey
            // matches terms whose Acc_Key is null, and the HashSet keeps each term once.
            return new HashSet<Term>(engine.Terms.Values.Where(term => term.State != CAKEElementState.Deleted && term.Acc_Key == accKey));
        }

        /// <summary>
        /// The live terms whose SharePoint code is that one.
        /// </summary>
        public HashSet<Term> GetTermsWithThisShpKey(string accShpCode)
        {
            // Uses the same filter as GetTermsWithThisAccKey, matched on Acc_ShpCode with ordinal
            // string equality.
            return new HashSet<Term>(engine.Terms.Values.Where(term => term.State != CAKEElementState.Deleted && term.Acc_ShpCode == accShpCode));
        }

        /// <summary>
        /// CreateOrUpdateTerm for an import: without hasExcelPriority the values an existing term already has (notes,
        /// sources, classification code, ACC codes, idioms) are kept and the import's fill only the blank ones.
        /// </summary>
        public bool CreateOrUpdateTerm(ref Term term, string name, Term_Tag termTag, HashSet<SemanticItem> clusters, Language language,
            bool allowChangeClusters, SemanticItem relationshipType, GenderKind gender, bool allowChangeGender, NumberKind number,
            bool allowChangeNumber, bool synchronize, long appBaseCorpus, long df, double tfxdf, double tf, string historyNote,
            string sources, string classificationCode, string scopeNote, string scopeNoteB, bool belongsToDomain, bool flag1, bool flag2,
            bool flag3, bool revised, bool accentsException, bool customCapitalization,
            out List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings, Action cannotEdit, Action cannotInsert, Action alreadyExists,
            Action patternErrors, out string errorMessage, out Term existingTerm, out bool termAlreadyExists, string accKey, string accAlias,
            string accShpCode, string idiom1, string idiom2, string idiom3, string idiom4, bool canAddFreelingUser = true, bool hasExcelPriority = true)
        {
            // Merging happens only when the term already exists and the import has no priority.
            // With priority, or for a new (null) term, every imported value goes through
            // unchanged. Values not listed here, such as the flags, the statistics and scopeNoteB,
            // always come from the import.
            if (!hasExcelPriority && term != null)
            {
                historyNote = Kept(term.HistoryNote, historyNote);
                sources = Kept(term.Sources, sources);
                classificationCode = Kept(term.ClassificationCode, classificationCode);
                scopeNote = Kept(term.ScopeNote, scopeNote);
                accKey = Kept(term.Acc_Key, accKey);
                accAlias = Kept(term.Acc_Alias, accAlias);
                accShpCode = Kept(term.Acc_ShpCode, accShpCode);
                idiom1 = Kept(term.Idiom1, idiom1);
                idiom2 = Kept(term.Idiom2, idiom2);
                idiom3 = Kept(term.Idiom3, idiom3);
                idiom4 = Kept(term.Idiom4, idiom4);
            }
            // The merged values have replaced the parameters, so the call below cannot tell merged
            // values from imported ones.
            return CreateOrUpdateTerm(ref term, name, termTag, clusters, language, allowChangeClusters, relationshipType, gender, allowChangeGender, number,
                allowChangeNumber, synchronize, appBaseCorpus, df, tfxdf, tf, historyNote, sources, classificationCode, scopeNote, scopeNoteB, belongsToDomain,
                flag1, flag2, flag3, revised, accentsException, customCapitalization, out warnings, cannotEdit, cannotInsert, alreadyExists, patternErrors,
                out errorMessage, out existingTerm, out termAlreadyExists, accKey, accAlias, accShpCode, idiom1, idiom2, idiom3, idiom4, canAddFreelingUser);
        }

        /// <summary>
        /// Keeps the existing value unless it is null, empty or only whitespace. Existing "A" with
        /// imported "B" gives "A"; existing "  " with imported "B" gives "B"; a blank existing
        /// value with a blank import gives the import.
        /// </summary>
        private static string Kept(string existing, string imported)
        {
            return string.IsNullOrWhiteSpace(existing) ? imported : existing;
        }
    }
}
