namespace Oslc.Km.Parsers.Owl
{
    /// <summary>
    /// How an OWL ontology is read with the OWL API: as RDF/XML (JENA) or as Turtle.
    /// </summary>
    public class OwlProcessingType
    {
        public enum TypeOwlProcessing
        {
            JENA,
            TURTLE
        }
    }
}
