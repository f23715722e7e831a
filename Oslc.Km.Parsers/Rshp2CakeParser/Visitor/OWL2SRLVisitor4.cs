using Cake.Engine;

namespace Oslc.Km.Rshp2CakeParser.Visitor
{
    /// <summary>
    /// Reads an OWL ontology file into the engine: the ontology (Oslc.Km.Parsers.Owl.TrcOwlProcessor) visited into the
    /// domain artifact, or as a new artifact of the engine.
    /// </summary>
    public static class OWL2SRLVisitor4
    {
        public static Artifact ParseOntologyFile(string uri, CAKEEngine engine, bool intoDomain, int libId, bool createTerms)
        {
            SRL.Artifact ontology = new Oslc.Km.Parsers.Owl.TrcOwlProcessor().ParseOntologyFile(uri);
            OSLCRSHP2Cake visitor = new OSLCRSHP2Cake(engine, false);
            if (intoDomain)
            {
                visitor.VisitDomainArtifact(ontology, libId, createTerms, true, null);
                return engine.DomainArtifact;
            }
            return visitor.Visit(ontology, libId, createTerms, true, null, false);
        }
    }
}
