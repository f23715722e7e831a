namespace Quarinor.Face
{
    /// <summary>
    /// A trace from a requirement to another work product.
    /// </summary>
    public partial class Link
    {
        public string Source { get; set; }

        public string Target { get; set; }

        public string Type { get; set; }
    }
}
