using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class PatternsRepository
    {
        /// <summary>
        /// The patterns a picker lists: those of the group (all the engine's without one), deleted ones left out,
        /// complex (paragraph) patterns only when asked, and only enabled / indexable ones when those filters are true.
        /// </summary>
        public PatternsDataSet.PatternDataTable GetStandardPatternsForDataGridView(bool includeComplexPatterns, Pattern_Group patternGroup, bool? showOnlyEnabledPatterns, bool? showOnlyIndexablePatterns)
        {
            IEnumerable<Pattern> patterns = patternGroup != null ? patternGroup.AllPatterns().Keys : (IEnumerable<Pattern>)engine.Patterns.Values;
            PatternsDataSet.PatternDataTable table = new PatternsDataSet.PatternDataTable();
            foreach (Pattern pattern in patterns.Where(p => p.State != CAKEElementState.Deleted
                && (includeComplexPatterns || p.ParagraphPattern == ParagraphPatternKind.None)
                && (showOnlyEnabledPatterns != true || p.Enabled)
                && (showOnlyIndexablePatterns != true || p.Indexable)))
            {
                table.AddPatternRow(pattern);
            }
            return table;
        }

        /// <summary>
        /// Deletes the patterns, each also out of its groups. A pattern that a pattern not being deleted uses as a
        /// sub-pattern stays: it goes into errors, with the patterns that use it. False when any stayed.
        /// </summary>
        public bool DeletePatterns(List<Pattern> patterns, ref int successfullyDeletedPatterns, ref HashSet<Pattern> errorPatterns,
            ref Dictionary<Pattern, List<Pattern>> patternsUsingTheErrorPatterns, ref Dictionary<Pattern, string> otherRelatedMetricPerTypes)
        {
            errorPatterns = new HashSet<Pattern>();
            patternsUsingTheErrorPatterns = new Dictionary<Pattern, List<Pattern>>();
            otherRelatedMetricPerTypes = new Dictionary<Pattern, string>();
            HashSet<Pattern> deleting = new HashSet<Pattern>(patterns);
            foreach (Pattern pattern in patterns)
            {
                List<Pattern> users = UsedBy(pattern).Where(user => !deleting.Contains(user)).ToList();
                if (users.Count > 0)
                {
                    errorPatterns.Add(pattern);
                    patternsUsingTheErrorPatterns[pattern] = users;
                    continue;
                }
                foreach (Pattern_Group group in engine.Pattern_Groups.Values)
                {
                    group.RemovePattern(pattern);
                }
                engine.Patterns.Remove(pattern.InternalCode);
                pattern.State = CAKEElementState.Deleted;
                successfullyDeletedPatterns++;
            }
            return errorPatterns.Count == 0;
        }

        /// <summary>
        /// The patterns (not deleted) that use the pattern in one of their slots.
        /// </summary>
        public List<Pattern> UsedBy(Pattern pattern)
        {
            return engine.Patterns.Values.Where(p => p != pattern && p.State != CAKEElementState.Deleted
                && p.Pattern_SLOTs.Any(slot => slot.PatternRestriction == pattern)).ToList();
        }

        /// <summary>
        /// Adds a copy of the pattern (its description marked as a copy, its flags, weight and slot restrictions) to the
        /// engine and to the groups the pattern is in, with the same group weight.
        /// </summary>
        public bool DuplicatePattern(Pattern pattern, ref Pattern duplicatedPattern, bool includeInGroups, ref bool canDeepDuplicate)
        {
            if (pattern == null)
            {
                return false;
            }
            Pattern copy = engine.AddPattern(SubstitutesRepository.CopyName(pattern.Description,
                name => !engine.Patterns.Values.Any(p => p.State != CAKEElementState.Deleted && p.Description == name)));
            copy.Indexable = pattern.Indexable;
            copy.Enabled = pattern.Enabled;
            copy.Rule_Weight = pattern.Rule_Weight;
            copy.Summary = pattern.Summary;
            copy.Summary_Type = pattern.Summary_Type;
            copy.Summary_Order = pattern.Summary_Order;
            copy.ParagraphPattern = pattern.ParagraphPattern;
            copy.DoNotFormalizeRSHPsIfNegative = pattern.DoNotFormalizeRSHPsIfNegative;
            copy.Example = pattern.Example;
            foreach (Pattern_SLOT slot in pattern.Pattern_SLOTs)
            {
                copy.AddSLOT(new Pattern_SLOT
                {
                    Weight = slot.Weight,
                    Optional_SLOT = slot.Optional_SLOT,
                    Wildcard = slot.Wildcard,
                    PatternRestriction = slot.PatternRestriction,
                    TermRestriction = slot.TermRestriction,
                    TermTagRestriction = slot.TermTagRestriction,
                    SemanticRestriction = slot.SemanticRestriction,
                    NameRestriction = slot.NameRestriction,
                });
            }
            if (includeInGroups)
            {
                foreach (Pattern_Group group in engine.Pattern_Groups.Values)
                {
                    int weight;
                    if (group.AllPatterns().TryGetValue(pattern, out weight))
                    {
                        group.AddPattern(copy, weight);
                    }
                }
            }
            canDeepDuplicate = pattern.Pattern_SLOTs.Any(slot => slot.PatternRestriction != null);
            duplicatedPattern = copy;
            return true;
        }

        /// <summary>
        /// Multiplies every pattern's weight by the factor.
        /// </summary>
        public bool MultiplyAllPatternWeights(int factor)
        {
            foreach (Pattern pattern in engine.Patterns.Values)
            {
                SetWeight(pattern, pattern.Rule_Weight * factor);
            }
            return true;
        }

        /// <summary>
        /// Renumbers the weights in their present order (ascending, ties by code): the first gets the offset, each
        /// next one the gap more.
        /// </summary>
        public bool RecalculateAllPatternWeights(int initialOffset, int gap)
        {
            int weight = initialOffset;
            foreach (Pattern pattern in engine.Patterns.Values.OrderBy(p => p.Rule_Weight).ThenBy(p => p.InternalCode).ToList())
            {
                SetWeight(pattern, weight);
                weight += gap;
            }
            return true;
        }

        /// <summary>
        /// Swaps the two patterns' weights; false unless both are given.
        /// </summary>
        public bool SwitchWeights(Pattern pattern1, Pattern pattern2)
        {
            if (pattern1 == null || pattern2 == null)
            {
                return false;
            }
            int weight1 = pattern1.Rule_Weight;
            SetWeight(pattern1, pattern2.Rule_Weight);
            SetWeight(pattern2, weight1);
            return true;
        }

        /// <summary>
        /// Sets each pattern's shown example to the first of its examples (left as it is when it has none).
        /// </summary>
        public bool RecalculateExamples(List<Pattern> patterns)
        {
            foreach (Pattern pattern in patterns)
            {
                Pattern_Example first = pattern.Pattern_Examples.FirstOrDefault();
                if (first != null && pattern.Example != first.TextualExample)
                {
                    pattern.Example = first.TextualExample;
                    SubstitutesRepository.MarkModified(pattern);
                }
            }
            return true;
        }

        private static void SetWeight(Pattern pattern, int weight)
        {
            if (pattern.Rule_Weight != weight)
            {
                pattern.Rule_Weight = weight;
                SubstitutesRepository.MarkModified(pattern);
            }
        }
    }
}
