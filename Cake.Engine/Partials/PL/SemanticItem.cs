namespace Cake.Engine
{
    public partial class SemanticItem
    {
        /// <summary>
        /// Whether the item is a relationship type or a semantic cluster.
        /// </summary>
        public SemanticType Type { get; set; }
    }
}
