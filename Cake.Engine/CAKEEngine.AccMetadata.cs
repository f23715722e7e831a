using System;
using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private List<Language> translationCacheLanguages;

        /// <summary>
        /// The languages, besides the working one, that a CM comparison also takes into account (set by the caller
        /// around one comparison, null otherwise).
        /// </summary>
        public static List<Language> AdditionalLanguagesForCMDiff { get; set; }

        /// <summary>
        /// Keeps the languages the engine's comparisons take the terms' translations in (until ClearTranslationCache).
        /// </summary>
        public void CreateTranslationCacheWithThisLanguages(List<Language> languages)
        {
            translationCacheLanguages = languages == null ? new List<Language>() : languages.Where(l => l != null).ToList();
        }

        public void ClearTranslationCache()
        {
            translationCacheLanguages = null;
        }

        /// <summary>
        /// This engine's language that is the other engine's language: the one of the same code (JC), else of the
        /// same name; null when it has none.
        /// </summary>
        public Language GetLanguageFromOtherEngine_Smart(Language otherEngineLanguage)
        {
            if (otherEngineLanguage == null)
            {
                return null;
            }
            return Languages.Values.FirstOrDefault(l => l.JC == otherEngineLanguage.JC)
                ?? Languages.Values.FirstOrDefault(l => string.Equals(l.Name, otherEngineLanguage.Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The ACC metadata differences between this engine and the other (a previous metadata snapshot): as
        /// CM_GetDifferencesForCAKEElements, with no baseline, and the catalog and instance relationships both hold
        /// (same type and sides) whose values (the KEs after the two sides) changed, as modified.
        /// </summary>
        public bool CM_GetDifferencesForAccMetadata(CAKEEngine otherEngine, ref ChangesOnCMElements changes, ref string errorMessage)
        {
            if (!CM_GetDifferencesForCAKEElements(otherEngine, null, null, null, ref changes, ref errorMessage, null))
            {
                return false;
            }
            List<RSHP> compared = LiveDomainRshps(otherEngine);
            foreach (RSHP rshp in LiveDomainRshps(this).Where(r => r.Kind.IsAcc_MetadataCatalog || r.Kind.IsAcc_MetadataInstances))
            {
                RSHP same = compared.FirstOrDefault(r => SameName(r.Kind.Name, rshp.Kind.Name) && SameSides(r, rshp));
                if (same != null && !ValueNames(rshp).SequenceEqual(ValueNames(same), StringComparer.OrdinalIgnoreCase))
                {
                    (rshp.Kind.IsAcc_MetadataCatalog ? changes.ACC_CatalogRshps_Modified : changes.ACC_InstancesRshps_Modified).Add(new ModifiedCMElement(rshp, same));
                }
            }
            return true;
        }

        private static IEnumerable<string> ValueNames(RSHP Rshp)
        {
            return Rshp.KEs.Where(ke => ke.Concept_order > 2 && ke.Term != null).OrderBy(ke => ke.Concept_order).Select(ke => ke.Term.Name);
        }
    }

    public partial class ChangesOnCMElements
    {
        /// <summary>
        /// The ACC catalogue relationships changed (their values), as the ACC comparisons fill them.
        /// </summary>
        public List<ModifiedCMElement> ACC_CatalogRshps_Modified { get; set; } = new List<ModifiedCMElement>();

        /// <summary>
        /// The ACC instance relationships changed (their values), as the ACC comparisons fill them.
        /// </summary>
        public List<ModifiedCMElement> ACC_InstancesRshps_Modified { get; set; } = new List<ModifiedCMElement>();
    }
}
