using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class ThingsToCopy
    {
        /// <summary>
        /// Picks everything a library made from the engine takes: its word types, clusters, relationship types,
        /// terms and patterns (the complex ones too when asked), with the relations between the terms, the patterns'
        /// groups, the tokenization and tagging rules, affixes, bigrams, artifact types and the domain's relationships. With languages given only the terms in the working language or in those languages are
        /// taken (the terms without a language always are).
        /// </summary>
        public void FulfillWithEverything(CAKEEngine engine, bool copyComplexPatterns, List<Language> languages)
        {
            FulfillForImola(engine);
            PatternGroups.AddRange(engine.Pattern_Groups.Values);
            TokenizationRules.AddRange(engine.Abcs.Values);
            NormalizationRules.AddRange(engine.ClarifierRules.Values);
            Affixes.AddRange(engine.Affixes.Values);
            Bigrams.AddRange(engine.BigramsStatistics.Values);
            ArtifactTypes.AddRange(engine.ArtifactTypes.Values);
            OrganizationalViewRSHPs.AddRange(engine.DomainArtifact.RSHPs);
            CopyComplexPatterns = copyComplexPatterns;
            IncludedAssociationBetweenPatternsAndPatternsGroups = true;
            if (languages != null && languages.Count > 0)
            {
                HashSet<int> codes = new HashSet<int>(languages.Where(l => l != null).Select(l => l.JC));
                if (engine.WorkingLanguage != null)
                {
                    codes.Add(engine.WorkingLanguage.JC);
                }
                Terms.RemoveAll(term => term.Language != null && !codes.Contains(term.Language.JC));
            }
        }
    }
}
