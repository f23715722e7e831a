namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private ArtifactTypesRepository artifactTypes;

        /// <summary>
        /// The engine's artifact types.
        /// </summary>
        public ArtifactTypesRepository ArtifactTypes
        {
            get { return artifactTypes ?? (artifactTypes = new ArtifactTypesRepository(Engine)); }
        }
    }
}
