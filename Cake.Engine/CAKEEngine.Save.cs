using System.Collections.Generic;
using Cake.IConnectionFactory;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private Dictionary<string, string> savedFacetStates;

        /// <summary>
        /// The repository connection the engine was opened on (the sessions build their quality database on it).
        /// </summary>
        public ICakeConnections ConnectionFactory => Connection;

        /// <summary>
        /// True when a facet of the engine (its terms, tags, semantics, patterns, pattern groups, abcs, clarifier rules,
        /// term relations and the other collections it saves) holds other elements or values than when the engine was
        /// last saved or loaded: an added, removed or renamed element, an edited pattern or slot, a relation. An engine
        /// never saved counts as changed when it holds elements. The changed facets are returned by name.
        /// </summary>
        public bool HasEngineChangedSinceLastReset(ref HashSet<string> modifiedFacets)
        {
            modifiedFacets = new HashSet<string>();
            foreach (KeyValuePair<string, string> facet in FacetStates())
            {
                string savedState = string.Empty;
                if (savedFacetStates != null)
                {
                    savedFacetStates.TryGetValue(facet.Key, out savedState);
                }
                if (facet.Value != savedState)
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
                savedFacetStates = FacetStates();
            }
        }
    }
}
