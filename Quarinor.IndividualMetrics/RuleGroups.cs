using Cake.Engine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.IndividualMetrics
{
    /// <summary>
    /// The engine's pattern groups with their patterns, and the indexable patterns that text is
    /// authored against when no group is chosen.
    /// </summary>
    public class RuleGroups : IDisposable
    {
        public RuleGroups(CAKEEngine engine)
        {
            Engine = engine;
            Groups = engine.Pattern_Groups.Values.Where(g => g != null).OrderBy(g => g.InternalCode).ToList();
            IndexablePatterns = engine.Patterns.Values.Where(p => p != null && p.Indexable).OrderBy(p => p.InternalCode).ToList();
        }

        public CAKEEngine Engine { get; private set; }

        public List<Pattern_Group> Groups { get; private set; }

        public List<Pattern> IndexablePatterns { get; private set; }

        public void Dispose()
        {
            Engine = null;
            Groups = null;
            IndexablePatterns = null;
        }
    }
}
