using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The engine's pattern groups: which patterns each holds and the weight each has in the group.
    /// </summary>
    public class PatternGroupsRepository
    {
        private readonly CAKEEngine engine;

        public PatternGroupsRepository(CAKEEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>
        /// Puts the pattern in the group with the step more than the group's highest weight (the step itself in an
        /// empty group). False without a group or pattern, or when the group holds the pattern already.
        /// </summary>
        public bool AddInferenceRuleToInferenceRuleGroupWithNextPossibleWeightByStep(Pattern_Group group, Pattern pattern, int step)
        {
            if (group == null || pattern == null || group.AllPatterns().ContainsKey(pattern))
            {
                return false;
            }
            SortedList<Pattern, int> patterns = group.AllPatterns();
            return AddInferenceRuleToInferenceRuleGroupWithWeightInGroup(group, pattern, (patterns.Count > 0 ? patterns.Values.Max() : 0) + step);
        }

        /// <summary>
        /// Puts the pattern in the group with the weight (a pattern already there gets the new weight).
        /// </summary>
        public bool AddInferenceRuleToInferenceRuleGroupWithWeightInGroup(Pattern_Group group, Pattern pattern, int weight)
        {
            if (group == null || pattern == null)
            {
                return false;
            }
            group.AddPattern(pattern, weight);
            SubstitutesRepository.MarkModified(group);
            return true;
        }

        /// <summary>
        /// Takes the pattern out of the group; false when the group did not hold it.
        /// </summary>
        public bool DeletePattern(Pattern_Group group, Pattern pattern)
        {
            if (group == null || pattern == null || !group.RemovePattern(pattern))
            {
                return false;
            }
            SubstitutesRepository.MarkModified(group);
            return true;
        }

        /// <summary>
        /// Multiplies the weight of every pattern in the group by the factor.
        /// </summary>
        public bool MultiplyAllGroupWeights(Pattern_Group group, int factor)
        {
            if (group == null)
            {
                return false;
            }
            foreach (KeyValuePair<Pattern, int> entry in group.AllPatterns())
            {
                group.AddPattern(entry.Key, entry.Value * factor);
            }
            SubstitutesRepository.MarkModified(group);
            return true;
        }

        /// <summary>
        /// Gives the group's patterns, in the order given, the initial weight and then the step more each.
        /// </summary>
        public bool RecalculateAllGroupWeights_BySortedPatterns(Pattern_Group group, List<KeyValuePair<Pattern, int>> sortedPatterns, int initialWeight, int step)
        {
            if (group == null || sortedPatterns == null)
            {
                return false;
            }
            int weight = initialWeight;
            foreach (KeyValuePair<Pattern, int> entry in sortedPatterns)
            {
                group.AddPattern(entry.Key, weight);
                weight += step;
            }
            SubstitutesRepository.MarkModified(group);
            return true;
        }

        /// <summary>
        /// Swaps the two patterns' weights in the group; false unless the group holds both.
        /// </summary>
        public bool SwitchGroupWeights(Pattern_Group group, Pattern pattern1, Pattern pattern2)
        {
            int weight1, weight2;
            SortedList<Pattern, int> patterns = group?.AllPatterns();
            if (patterns == null || pattern1 == null || pattern2 == null
                || !patterns.TryGetValue(pattern1, out weight1) || !patterns.TryGetValue(pattern2, out weight2))
            {
                return false;
            }
            group.AddPattern(pattern1, weight2);
            group.AddPattern(pattern2, weight1);
            SubstitutesRepository.MarkModified(group);
            return true;
        }
    }
}
