using System;

namespace Cake.Engine
{
    public partial class OslcKmConfigurationOptionsBase
    {
        /// <summary>
        /// The connection string of a knowledge interface made without the connection window (a file dropped on the
        /// external connectors' list): the source, the type and subtype chosen and the URI, read by the parser the
        /// type and the parsing subtype name (see GetOslcKmTypeForParsers), with the ontology files and the parser's
        /// additional parameters given.
        /// </summary>
        public static string GetConnectionStringBase(Func<CAKEEngine> getEngine, OslcKmSource source, string uriString, OslcKmType type,
            OslcKmSubType subType, OslcKmSubType? parsingSubType, OntologyFileManager ontologyFileManager,
            OntologyFile ontologyFileForParsingOptionParameters, OntologyFile ontologyFileForSrlContentSelectionParameters, string additionalParameters)
        {
            OslcKmConfigurationOptionsBase options = new OslcKmConfigurationOptionsBase(type.GetOslcKmTypeForParsers(parsingSubType), uriString, false, additionalParameters);
            options.SelectedOslcKmSource = source;
            options.SelectedOslcKmType = type;
            options.SelectedOslcKmSubType = subType;
            options.OntologyFileManager = ontologyFileManager;
            options.OntologyFileForParsingOptionParameters = ontologyFileForParsingOptionParameters;
            options.OntologyFileForSrlContentSelectionParameters = ontologyFileForSrlContentSelectionParameters;
            return options.GetConnectionString(getEngine);
        }
    }
}
