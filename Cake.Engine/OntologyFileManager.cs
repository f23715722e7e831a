namespace Cake.Engine
{
    /// <summary>
    /// The store of the files kept with the ontology. The connection wizard only carries it between its pages
    /// and the connection's options.
    /// </summary>
    public partial class OntologyFileManager
    {
    }
}
