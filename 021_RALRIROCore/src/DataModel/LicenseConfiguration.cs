/*
 * Holds the license server host, port and timeout read from the "server_license" settings section,
 * and renders host and port as one connection string.
 */
using Newtonsoft.Json;

namespace RALRIRO.Core.DataModel
{
    public class LicenseConfiguration
    {
        [JsonProperty("hostname_license_server")]
        public string ServerAddress { get; set; }
        [JsonProperty("port_license_server")]
        public string ServerPort { get; set; }
        [JsonProperty("timeout")]
        public int Timeout { get; set; }

        /// <summary>
        /// Host "lic" and port "27000" give "27000@lic"; if either is null or empty the result is
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(ServerAddress) && !string.IsNullOrEmpty(ServerPort))
            {
                result = $"{ServerPort}@{ServerAddress}";
            }
            return result;
        }
    }
}
