namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private DomainArtifactTypeCodes _domainArtifactType;

        /// <summary>
        /// Codes of the kinds of domain artifact the repository holds (the ontology's type among them).
        /// </summary>
        public DomainArtifactTypeCodes DomainArtifactType
        {
            get { return _domainArtifactType ?? (_domainArtifactType = new DomainArtifactTypeCodes()); }
        }
    }
}
