using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// The thesaurus over an engine: its terms as the thesaurus screens list them, refreshed after the engine's
    /// terms change (a library or knowledge interface loaded, terms imported).
    /// </summary>
    public partial class ThesaurusRepository
    {
        private CakeIntegerDictionary<Term> terms;

        public ThesaurusRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        /// <summary>
        /// The domain artifact that holds the thesaurus relationships.
        /// </summary>
        public Artifact Artifact
        {
            get { return Engine.DomainArtifact; }
        }

        public event ProcessStartedEventHandler ProcessStarted;

        public event EventHandler ProcessFinished;

        /// <summary>
        /// The engine's terms that are not deleted, by code (in name order).
        /// </summary>
        public CakeIntegerDictionary<Term> AllTerms()
        {
            if (terms == null)
            {
                Refresh();
            }
            return terms;
        }

        /// <summary>
        /// Reads the engine's terms again.
        /// </summary>
        public void Refresh()
        {
            ProcessStarted?.Invoke(this, string.Empty, Engine.Terms.Count);
            terms = new CakeIntegerDictionary<Term>();
            foreach (Term term in Engine.Terms.Values.Where(term => term.State != CAKEElementState.Deleted).OrderBy(term => term.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                terms.Add(term.InternalCode, term);
            }
            ProcessFinished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// How many relationships of the domain have that semantic item as their type.
        /// </summary>
        public int RelationshipCountFromSemanticInThesaurus(SemanticItem semantic)
        {
            return Engine.DomainArtifact.RSHPs.Count(rshp => rshp.Kind == semantic);
        }
    }
}
