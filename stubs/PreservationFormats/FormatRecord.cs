// Stand-in for a record of the preservation-formats registry: a format, its version and how many items of
// the collection use it.
namespace PreservationFormatsStandIn
{
    public sealed class FormatRecord
    {
        public string Name { get; set; } = string.Empty;

        public string Version { get; set; } = string.Empty;

        public int ItemCount { get; set; }

        public string MetadataType { get; set; } = "Format";

        public Dictionary<string, string> AdditionalMetadata { get; set; } = new();
    }
}
