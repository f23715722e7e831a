using System;
using System.Collections.Generic;
using System.Text;

namespace Cake.Engine
{
    /// <summary>
    /// The options as the connection wizard builds them: from a parser type and a URI, and back to the
    /// connection string that GetOslcKmConfigurationOptionsFromConnectionString reads.
    /// </summary>
    public partial class OslcKmConfigurationOptionsBase
    {
        private const string ParseDirectoryKey = "parseDirectory";
        private const string ProjectNameKey = "ProjectName";

        public OslcKmConfigurationOptionsBase()
        {
        }

        public OslcKmConfigurationOptionsBase(Oslc.Km.Parsers.OslcKmType oslcKmTypeV1, string uriString, bool parseDirectory, string additionalParameters)
        {
            SelectedOslcKmTypeV1 = oslcKmTypeV1;
            UriString = uriString;
            UpdateParameterByName(ParseDirectoryKey, parseDirectory);
            AdditionalParameters = additionalParameters;
        }

        public OntologyFileManager OntologyFileManager { get; set; }

        public OntologyFile OntologyFileForParsingOptionParameters { get; set; }

        public OntologyFile OntologyFileForSrlContentSelectionParameters { get; set; }

        public string ProjectName
        {
            get { return GetStringParameterByNameFromConnectionParams(ProjectNameKey); }
        }

        /// <summary>
        /// Type, Source, OslcKmType, OslcKmSubType and Uri (those set), the named parameters, and last the
        /// additional parameters. The options hold no file that needs the engine to be written.
        /// </summary>
        public string GetConnectionString(Func<CAKEEngine> getEngine)
        {
            StringBuilder result = new StringBuilder();
            if (SelectedOslcKmTypeV1.HasValue)
            {
                Append(result, TypeKey, SelectedOslcKmTypeV1.Value);
            }
            Append(result, SourceKey, SelectedOslcKmSource);
            if (SelectedOslcKmType.HasValue)
            {
                Append(result, OslcKmTypeKey, SelectedOslcKmType.Value);
            }
            if (SelectedOslcKmSubType.HasValue)
            {
                Append(result, OslcKmSubTypeKey, SelectedOslcKmSubType.Value);
            }
            if (UriString != null)
            {
                Append(result, UriKey, UriString);
            }
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                if (string.Compare(parameter.Key, AdditionalParametersKey, true) != 0)
                {
                    Append(result, parameter.Key, parameter.Value);
                }
            }
            result.Append(AdditionalParametersKey).Append('=').Append(AdditionalParameters);
            return result.ToString();
        }

        private static void Append(StringBuilder result, string key, object value)
        {
            result.Append(key).Append('=').Append(value).Append(';');
        }
    }
}
