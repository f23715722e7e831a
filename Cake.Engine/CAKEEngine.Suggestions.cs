namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<Suggestion> suggestions;

        /// <summary>
        /// The users' suggestions (terms and relationships proposed for the thesaurus), by code.
        /// </summary>
        public CakeIntegerDictionary<Suggestion> Suggestions
        {
            get { return suggestions ?? (suggestions = new CakeIntegerDictionary<Suggestion>()); }
        }

        /// <summary>
        /// The artifact that holds the domain's semantic relationships (the thesaurus); the engine always has
        /// one, so create changes nothing.
        /// </summary>
        public Artifact get_DomainArtifact_SEM(bool create)
        {
            return DomainArtifact;
        }
    }
}
