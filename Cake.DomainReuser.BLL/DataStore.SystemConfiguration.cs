namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private ArtifactTypesRepository artifactTypes;
        private SystemConfigurationRepository systemConfiguration;

        /// <summary>
        /// The repository's system configuration (the Active Directory integration).
        /// </summary>
        public SystemConfigurationRepository SystemConfiguration
        {
            get { return systemConfiguration ?? (systemConfiguration = new SystemConfigurationRepository(Engine)); }
        }

        /// <summary>
        /// The engine's artifact types.
        /// </summary>
        public ArtifactTypesRepository ArtifactTypes
        {
            get { return artifactTypes ?? (artifactTypes = new ArtifactTypesRepository(Engine)); }
        }
    }
}
