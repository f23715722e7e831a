/*
 * Converts a domain Pattern into an AuthoringPattern, gathering its examples into one set of
 * strings; QualityManager calls it on the selected pattern before authoring text.
 */
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Quarinor.Face.Authoring;
using Cake.Utilities;


namespace Quasator.Next.Infrastructure.Extensions
{
    public static class AuthoringPatternExtensions
    {
        public static AuthoringPattern ToAuthoringPattern(this Pattern pattern)
        {
            // A null pattern yields null.
            AuthoringPattern authoringPattern = null;

            if (pattern != null)
            {
                var examples = new HashSet<string>();

                if (pattern?.Pattern_Examples?.Count > 0)
                {
                    // The set keeps each example text once: examples "A", "A" plus Example "B"
                    // give {"A", "B"}. A null TextualExample becomes a single null entry.
                    examples = pattern?.Pattern_Examples?.Select(patternExample => patternExample?.TextualExample)?.ToHashSet();
                }

                if (!string.IsNullOrEmpty(pattern?.Example))
                {
                    examples?.Add(pattern.Example);
                }

                authoringPattern = new AuthoringPattern(pattern.InternalCode,
                    pattern.Description, pattern.DescriptionFormat,
                    pattern.Rule_Weight,
                    pattern.Comments,
                    pattern.Indexable,
                    examples, 
                    pattern);
            }

            return authoringPattern;
        }
    }
}
