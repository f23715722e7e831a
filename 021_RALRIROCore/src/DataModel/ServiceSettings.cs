using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading;

namespace RALRIRO.Core.DataModel
{
    public class ServiceSettings
    {
        /// <summary>
        /// The settings file is read once, on first access, and the result is cached for the life
        /// of the process; later edits to the file are not picked up until restart. A failed read
        /// is not cached: its exception reaches the caller and the next access reads the file again.
        /// </summary>
        public static ServiceSettings GetInstance => lazyServiceSettings.Value;

        const string SettingsFileName = "servicesettings.json";

        /// <summary>
        /// Any read or parse failure is thrown on to the caller and, in PublicationOnly mode, not
        /// cached.
        /// </summary>
        private static readonly Lazy<ServiceSettings> lazyServiceSettings = new Lazy<ServiceSettings>(() => {
            ServiceSettings serviceSettings = null;

            // Here comes code to read from json file
            try
            {
                if (serviceSettings == null)
                {
                    // The relative file name resolves against the process working directory, not
                    // the assembly location.
                    var jsonText = File.ReadAllText(SettingsFileName);
                    serviceSettings = JsonConvert.DeserializeObject<ServiceSettings>(jsonText);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return serviceSettings;
        }, LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Arango Database configuration
        /// </summary>
        [JsonProperty("arango_configuration")]
        public ArangoDatabaseConfiguration ArangoDatabaseConfiguration { get; set; }
        /// <summary>
        /// License server configuration
        /// </summary>
        [JsonProperty("server_license")]
        public LicenseConfiguration LicenseConfiguration { get; set; }
        /// <summary>
        /// Ontology database configuration
        /// </summary>
        [JsonProperty("cake_properties")]
        public OntologyDatabaseConfiguration OntologyDatabaseConfiguration { get; set; }
        /// <summary>
        /// Host of the wallpaper archive; null means "http://www.bing.com"
        /// </summary>
        [JsonProperty("bing_url")]
        public string BingUrl { get; set; }
    }
}
