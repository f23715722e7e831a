using System.Collections.Generic;
using Cake.IConnectionFactory;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private Dictionary<string, int> savedFacetSizes;

        /// <summary>
        /// The repository connection the engine was opened on (the sessions build their quality database on it).
        /// </summary>
        public ICakeConnections ConnectionFactory => Connection;

        /// <summary>
        /// True when a facet of the engine (terms, tags, semantics, patterns, pattern groups, abcs, clarifier rules)
        /// holds another number of elements than when the engine was last saved; an engine never saved counts as
        /// changed when it holds elements. The changed facets are returned by name.
        /// </summary>
        public bool HasEngineChangedSinceLastReset(ref HashSet<string> modifiedFacets)
        {
            modifiedFacets = new HashSet<string>();
            foreach (KeyValuePair<string, int> facet in FacetSizes())
            {
                int savedSize = 0;
                if (savedFacetSizes != null)
                {
                    savedFacetSizes.TryGetValue(facet.Key, out savedSize);
                }
                if (facet.Value != savedSize)
                {
                    modifiedFacets.Add(facet.Key);
                }
            }
            return modifiedFacets.Count > 0;
        }

        /// <summary>
        /// Writes what the engine holds to its repository (the schema made when missing) and, with Commit, records the
        /// present state as the saved one, so that HasEngineChangedSinceLastReset reports the changes made after it.
        /// </summary>
        public void Save(bool Commit)
        {
            if (Connection != null)
            {
                string errors = null;
                if (RepositorySchema.ReadVersion(Connection, 0) == null && !RepositorySchema.Create(Connection, 0, ref errors))
                {
                    throw new CakeEngineException(errors);
                }
                SaveToRepository();
            }
            if (Commit)
            {
                savedFacetSizes = FacetSizes();
            }
        }

        private Dictionary<string, int> FacetSizes()
        {
            return new Dictionary<string, int>
            {
                { nameof(Terms), Terms.Count },
                { nameof(Term_Tags), Term_Tags.Count },
                { nameof(Semantics), Semantics.Count },
                { nameof(Patterns), Patterns.Count },
                { nameof(Pattern_Groups), Pattern_Groups.Count },
                { nameof(Abcs), Abcs.Count },
                { nameof(ClarifierRules), ClarifierRules.Count }
            };
        }
    }
}
