using Cake.Engine;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        private SemanticItem semanticRootsTerms;

        /// <summary>
        /// The relationship type whose hierarchy the thesaurus shows (the thesaurus editor sets it when another
        /// view is chosen); the engine's generalization/specialization until then. Its top terms are RootTerms.
        /// </summary>
        public SemanticItem SemanticRootsTerms
        {
            get { return semanticRootsTerms ?? Engine.Semantics_GeneralizationSpecialization; }
            set { semanticRootsTerms = value; }
        }
    }
}
