namespace Cake.Engine
{
    /// <summary>
    /// A block of the ontology as configuration management reports it (the blocks that still hold SQA metrics keep a
    /// baseline from being restored): its name.
    /// </summary>
    public class BlockCM
    {
        public string Name { get; set; }
    }
}
