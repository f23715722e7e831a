namespace Quarinor.Bll
{
    /// <summary>
    /// The system configuration of a quality database connection: whether the ontology is used, and its type.
    /// </summary>
    public class SystemConfigurationRepository
    {
        private bool _useOntology;
        private int _ontologyType;

        public void SetOntologyConfig(bool useOntology, int ontologyType)
        {
            _useOntology = useOntology;
            _ontologyType = ontologyType;
        }

        public void GetOntologyConfig(out bool useOntology, out int ontologyType)
        {
            useOntology = _useOntology;
            ontologyType = _ontologyType;
        }
    }
}
