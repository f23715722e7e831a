// Stand-in for IIS's Configuration: sections by path and location.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class Configuration
    {
        internal List<ConfigurationSection> Sections { get; } = new List<ConfigurationSection>();

        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            // Any path yields a section here; IIS throws on unknown sections.
            var section = Sections.FirstOrDefault(s => s.Path == sectionPath && s.Location == locationPath);
            if (section == null)
            {
                section = new ConfigurationSection(sectionPath, locationPath);
                Sections.Add(section);
            }
            return section;
        }
    }
}
