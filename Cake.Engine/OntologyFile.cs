namespace Cake.Engine
{
    /// <summary>
    /// A file stored with the ontology (a parsing-options or content-selection file of a knowledge source, a
    /// snapshot). The connection wizard only carries it between its pages and the connection's options.
    /// </summary>
    public partial class OntologyFile
    {
    }
}
