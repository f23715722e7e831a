using System;
using Newtonsoft.Json.Linq;
using OSLC4Net.Client.Oslc.Resources;

namespace Quarinor.Face.Dng
{
    /// <summary>
    /// Reads requirement artifacts from the connected server.
    /// </summary>
    public class OslcRpFacade
    {
        private readonly Database _database;

        internal OslcRpFacade(Database database)
        {
            _database = database;
        }

        /// <summary>
        /// The artifact at the URI in the configuration given, or null when the server doesn't
        /// hold it. Its folder is the extended property RmConstants.PROPERTY_PARENT_FOLDER.
        /// </summary>
        public Requirement getRequirement(string uri, string componentUri, string configurationUri)
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                return null;
            }

            JObject document = _database.Read(uri, configurationUri) as JObject;
            if (document == null)
            {
                return null;
            }

            Requirement requirement = new Requirement(new Uri((string)document["uri"] ?? uri))
            {
                Identifier = (string)document["identifier"],
                Title = (string)document["title"],
                Description = (string)document["description"]
            };
            string parent = (string)document["parent"];
            if (!string.IsNullOrWhiteSpace(parent))
            {
                requirement.GetExtendedProperties()[RmConstants.PROPERTY_PARENT_FOLDER] = new Uri(parent);
            }
            return requirement;
        }

        public Requirement getRequirement(string uri, DNGConfiguration configuration)
        {
            return getRequirement(uri, null, configuration?.ConfigurationUri);
        }
    }
}
