using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// Whether the rules screens show their filter panel; null until set (the screens then keep it shown).
        /// </summary>
        public bool? InferenceRuleFilter_FilterShown { get; set; }
    }

    public partial class PatternsRepository
    {
        /// <summary>
        /// How many slots of the other patterns (not deleted) are restricted to the pattern.
        /// </summary>
        public int GetNumberOfTimesIsUsedAsSubPattern(Pattern pattern)
        {
            return engine.Patterns.Values.Where(p => p != pattern && p.State != CAKEElementState.Deleted)
                .Sum(p => p.Pattern_SLOTs.Count(slot => slot.PatternRestriction == pattern));
        }

        /// <summary>
        /// Deletes the pattern as DeletePatterns does (out of its groups; kept when another pattern uses it as a
        /// sub-pattern): the main window's delete of a rule the wizard duplicated and the user cancelled.
        /// </summary>
        public bool DeletePattern(Pattern pattern)
        {
            int deleted = 0;
            HashSet<Pattern> errorPatterns = null;
            Dictionary<Pattern, List<Pattern>> usedBy = null;
            Dictionary<Pattern, string> otherRelated = null;
            return DeletePatterns(new List<Pattern> { pattern }, ref deleted, ref errorPatterns, ref usedBy, ref otherRelated);
        }

        /// <summary>
        /// The standard (sentence) patterns of the group, all the engine's without one.
        /// </summary>
        public PatternsDataSet.PatternDataTable GetStandardPatternsForDataGridView(Pattern_Group patternGroup)
        {
            return GetStandardPatternsForDataGridView(false, patternGroup, null, null);
        }

        /// <summary>
        /// The complex (paragraph) patterns, deleted ones left out.
        /// </summary>
        public PatternsDataSet.PatternDataTable GetComplexPatternsForDataGridView()
        {
            return GetComplexPatternsForDataGridView(null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// The complex patterns that pass the rules screen's filters (see the standard overload).
        /// </summary>
        public PatternsDataSet.PatternDataTable GetComplexPatternsForDataGridView(string description, Pattern_Group patternGroup,
            bool? enabled, bool? indexable, bool? notUsedAsSubPattern, bool? flag, bool? summary, int? greaterThan, int? lowerThan, int? equalsTo)
        {
            return GetStandardPatternsForDataGridView(true, description, patternGroup, null, null, null, null, false, null,
                enabled, indexable, notUsedAsSubPattern, flag, summary, greaterThan, lowerThan, equalsTo, null, null, true);
        }

        /// <summary>
        /// The standard patterns (the complex ones when complexPatterns) that pass the rules screen's filters: the
        /// description matched, in the group, a slot with any of the restrictions given (the tag and the semantic both on one
        /// slot when onlySemanticAndTermTagRestrictions), each flag equal when given, not used as a sub-pattern when
        /// notUsedAsSubPattern, and the code equal to equalsTo, else between greaterThan and lowerThan.
        /// </summary>
        public PatternsDataSet.PatternDataTable GetStandardPatternsForDataGridView(bool complexPatterns, string description,
            Pattern_Group patternGroup, string textRestriction, Term termRestriction, Term_Tag termTagRestriction,
            SemanticItem semanticRestriction, bool onlySemanticAndTermTagRestrictions, Pattern inferenceRuleRestriction,
            bool? enabled, bool? indexable, bool? notUsedAsSubPattern, bool? flag, bool? summary, int? greaterThan,
            int? lowerThan, int? equalsTo, bool? hasRshps, bool? hasExamples, bool ignoreCase)
        {
            Regex descriptionRegex = null;
            Regex textRegex = null;
            bool anyRestriction = !string.IsNullOrEmpty(textRestriction) || termRestriction != null || termTagRestriction != null
                || semanticRestriction != null || inferenceRuleRestriction != null;
            PatternsDataSet.PatternDataTable table = new PatternsDataSet.PatternDataTable();
            IEnumerable<Pattern> patterns = patternGroup != null ? patternGroup.AllPatterns().Keys : (IEnumerable<Pattern>)engine.Patterns.Values;
            foreach (Pattern pattern in patterns.Where(p => p.State != CAKEElementState.Deleted
                && (p.ParagraphPattern != ParagraphPatternKind.None) == complexPatterns
                && (string.IsNullOrEmpty(description) || description.Matches(p.Description, ref descriptionRegex, ignoreCase))
                && (enabled == null || p.Enabled == enabled) && (indexable == null || p.Indexable == indexable)
                && (flag == null || p.Flag == flag) && (summary == null || p.Summary == summary)
                && (hasRshps == null || p.HasRshps() == hasRshps) && (hasExamples == null || p.HasExamples() == hasExamples)
                && (equalsTo != null ? p.InternalCode == equalsTo
                    : (greaterThan == null || p.InternalCode > greaterThan) && (lowerThan == null || p.InternalCode < lowerThan))
                && (notUsedAsSubPattern == null || (GetNumberOfTimesIsUsedAsSubPattern(p) == 0) == notUsedAsSubPattern)))
            {
                if (anyRestriction && !pattern.Pattern_SLOTs.Any(slot =>
                    (!string.IsNullOrEmpty(textRestriction) && slot.NameRestriction != null && textRestriction.Matches(slot.NameRestriction, ref textRegex, ignoreCase))
                    || (termRestriction != null && slot.TermRestriction == termRestriction)
                    || (inferenceRuleRestriction != null && slot.PatternRestriction == inferenceRuleRestriction)
                    || (onlySemanticAndTermTagRestrictions
                        ? termTagRestriction != null && semanticRestriction != null && slot.TermTagRestriction == termTagRestriction && slot.SemanticRestriction == semanticRestriction
                        : (termTagRestriction != null && slot.TermTagRestriction == termTagRestriction) || (semanticRestriction != null && slot.SemanticRestriction == semanticRestriction))))
                {
                    continue;
                }
                table.AddPatternRow(pattern);
            }
            return table;
        }
    }
}
