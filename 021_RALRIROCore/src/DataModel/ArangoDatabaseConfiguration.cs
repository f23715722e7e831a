/*
 * Holds ArangoDB connection values that Newtonsoft.Json fills from the keys named in each
 * attribute, under ServiceSettings' "arango_configuration" section.
 */
using Newtonsoft.Json;

namespace RALRIRO.Core.DataModel
{
    public class ArangoDatabaseConfiguration
    {
        [JsonProperty("arangoDB_host")]
        public string DatabaseAddress { get;  set; }

        [JsonProperty("arangoDB_database")]
        public string DatabaseName { get; set; }

        [JsonProperty("arangoDB_password")]
        public string DatabasePassword { get; set; }

        [JsonProperty("arangoDB_user")]
        public string DatabaseUser { get; set; }
    }
}
