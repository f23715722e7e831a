using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Quarinor.Face.Dng
{
    public partial class Project
    {
        /// <summary>
        /// The component's artifact attributes by name, read from the server ("{component}/attributes":
        /// name and uri of each); empty when the server lists none.
        /// </summary>
        public Dictionary<string, DngAttribute> GetAttributes(bool includeSystemAttributes)
        {
            Dictionary<string, DngAttribute> attributes = new Dictionary<string, DngAttribute>();
            foreach (JToken attribute in (_database.Read(ComponentUri + "/attributes") as JArray) ?? new JArray())
            {
                attributes[(string)attribute["name"]] = new DngAttribute((string)attribute["name"], (string)attribute["uri"]);
            }
            return attributes;
        }
    }
}
