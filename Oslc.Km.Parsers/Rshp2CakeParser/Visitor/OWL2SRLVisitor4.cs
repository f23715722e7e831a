using System;
using Cake.Engine;

namespace Oslc.Km.Rshp2CakeParser.Visitor
{
    /// <summary>
    /// Reads an OWL ontology file into the engine. No OWL reader is part of this build: the call is refused
    /// (the knowledge-interface loading records the refusal for that connector).
    /// </summary>
    public static class OWL2SRLVisitor4
    {
        public static Artifact ParseOntologyFile(string uri, CAKEEngine engine, bool intoDomain, int libId, bool createTerms)
        {
            throw new NotSupportedException("OWL ontologies are not read by this build: " + uri);
        }
    }
}
