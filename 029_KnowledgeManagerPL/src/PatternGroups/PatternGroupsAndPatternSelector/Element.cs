/*
 * Flattens pattern groups and patterns into one list of uniform rows (id, display name, type label
 * and a pattern flag), so both kinds can be shown and told apart in a single selector list. The
 * static builder fills every field through the constructor.
 */
using Cake.Engine;
using System.Collections.Generic;

namespace KnowledgeManager.PL.PatternGroups.PatternGroupsAndPatternSelector
{
    public class Element
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public bool IsPattern { get; set; }
        public Element(int id, string name, string type, bool isPattern)
        {
            Id = id;
            Name = name;
            Type = type;
            IsPattern = isPattern;
        }

        /// <summary>
        /// Either set may be null and is then skipped. With two groups and three patterns the
        /// result holds five elements: the groups first, then the patterns, each block in its set's
        /// enumeration order.
        /// </summary>
        public static List<Element> BuildElementsFromPatternGroupsAndPatterns(HashSet<Pattern_Group> patternGroups, HashSet<Pattern> patterns)
        {
            // The sum of the non-null counts sizes the list up front, so adding never has to grow
            // it.
            int totalCount = 0;
            if (patternGroups != null)
            {
                totalCount += patternGroups.Count;
            }
            if (patterns != null)
            {
                totalCount += patterns.Count;
            }
            List<Element> returnElements = null;
            returnElements = new List<Element>(totalCount);
            if (patternGroups != null)
            {
                Element element;
                foreach (Pattern_Group patternGroup in patternGroups)
                {
                    element = new Element(patternGroup.InternalCode, patternGroup.Name, PatternAndGroupPatternSelectorResources.PATTERN_GROUP, false);
                    returnElements.Add(element);
                }
            }
            if (patterns != null)
            {
                Element element;
                foreach (Pattern pattern in patterns)
                {
                    // Patterns take DescriptionFormat as their display name where groups take
                    // Name, and only patterns get IsPattern true.
                    element = new Element(pattern.InternalCode, pattern.DescriptionFormat, PatternAndGroupPatternSelectorResources.PATTERN, true);
                    returnElements.Add(element);
                }
            }
            return returnElements;
        }
    }
}
