namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private IndexationConfigurator indexationConfigurator;
        private ArtifactsRepository artifact;

        /// <summary>
        /// The indexing configuration's view of the metaproperties.
        /// </summary>
        public IndexationConfigurator IndexationConfigurator
        {
            get { return indexationConfigurator ?? (indexationConfigurator = new IndexationConfigurator()); }
        }

        /// <summary>
        /// The artifacts that hold content of the semantic model.
        /// </summary>
        public ArtifactsRepository Artifact
        {
            get { return artifact ?? (artifact = new ArtifactsRepository(Engine)); }
        }
    }
}
