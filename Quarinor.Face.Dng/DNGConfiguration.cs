/*
 * Holds a component's configuration: its URI, its display name (which ToString returns) and
 * whether it is stream-based, all fixed at construction.
 */
namespace Quarinor.Face.Dng
{
    /// <summary>
    /// A configuration (stream or baseline) of a component.
    /// </summary>
    public partial class DNGConfiguration
    {
        public DNGConfiguration(string configurationUri, string name, bool isStreamBased)
        {
            ConfigurationUri = configurationUri;
            Name = name;
            IsStreamBased = isStreamBased;
        }

        public string ConfigurationUri { get; }

        public string Name { get; }

        public bool IsStreamBased { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
