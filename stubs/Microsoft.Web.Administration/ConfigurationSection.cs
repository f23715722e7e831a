// Stand-in for IIS's ConfigurationSection: attribute values by name.
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public sealed class ConfigurationSection
    {
        private readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

        internal ConfigurationSection(string path, string location)
        {
            Path = path;
            Location = location;
        }

        internal string Path { get; }

        internal string Location { get; }

        public object this[string attributeName]
        {
            // Unknown attributes give null here; IIS throws for undefined attributes.
            get { return attributes.TryGetValue(attributeName, out var value) ? value : null; }
            set { attributes[attributeName] = value; }
        }
    }
}
