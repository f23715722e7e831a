namespace Cake.Engine
{
    public partial class Term
    {
        private Artifact artifactForProperties;

        /// <summary>
        /// Whether the term has a translation into that language.
        /// </summary>
        public bool HasTranslationInLanguage(Language language)
        {
            return GetTranslationTerm(language) != null;
        }

        /// <summary>
        /// The artifact that holds the term's properties (metaproperties), made (named as the term, the term as its
        /// term) the first time it is asked for.
        /// </summary>
        public Artifact GetOrCreateArtifactForProperties()
        {
            if (artifactForProperties == null)
            {
                artifactForProperties = Engine.AddArtifact(Name);
                artifactForProperties.Term = this;
            }
            return artifactForProperties;
        }
    }
}
