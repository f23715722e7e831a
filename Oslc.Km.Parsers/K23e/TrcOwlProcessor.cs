using System;
using System.Collections.Generic;

namespace Oslc.Km.Parsers.Owl
{
    /// <summary>
    /// Reads OWL ontology files into SRL artifacts. No OWL reader is part of this build (as for
    /// Oslc.Km.Rshp2CakeParser.Visitor.OWL2SRLVisitor4): each call is refused.
    /// </summary>
    public class TrcOwlProcessor
    {
        public SRL.Artifact ParseOntologyFile(string fileName)
        {
            throw new NotSupportedException("OWL ontologies are not read by this build: " + fileName);
        }

        public SRL.Artifact ParseOntologyFileWithOwlApi(List<string> fileNames, OwlProcessingType.TypeOwlProcessing processingType)
        {
            throw new NotSupportedException("OWL ontologies are not read by this build: " + string.Join(", ", fileNames ?? new List<string>()));
        }
    }
}
