using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class ThingsToCopy
    {
        /// <summary>
        /// Nothing picked yet (a Fulfill method picks).
        /// </summary>
        public ThingsToCopy()
            : this(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Picks what an IMOLA library takes from the engine: its word types, clusters, relationship types, terms and
        /// patterns, with the relations between the terms.
        /// </summary>
        public void FulfillForImola(CAKEEngine engine)
        {
            Term_Tags.AddRange(engine.Term_Tags.Values);
            Clusters.AddRange(engine.Semantics.Values.Where(s => s.Type == SemanticType.Cluster));
            RelationshipTypes.AddRange(engine.Semantics.Values.Where(s => s.Type == SemanticType.RelationshipType));
            Terms.AddRange(engine.Terms.Values);
            Patterns.AddRange(engine.Patterns.Values);
            IncludedSynonymAndAssociationRelationships = true;
        }

        /// <summary>
        /// Picks what an ACC metadata library takes from the engine: as an IMOLA library, with only the terms in the
        /// given languages when languages are given (the terms without a language are always taken).
        /// </summary>
        public void FulfillForAccMetadata(CAKEEngine engine, List<Language> languages)
        {
            FulfillForImola(engine);
            if (languages != null && languages.Count > 0)
            {
                HashSet<int> codes = new HashSet<int>(languages.Where(l => l != null).Select(l => l.JC));
                Terms.RemoveAll(term => term.Language != null && !codes.Contains(term.Language.JC));
            }
        }
    }
}
