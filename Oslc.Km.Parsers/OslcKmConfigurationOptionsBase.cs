using System;
using Cake.Engine;

namespace Oslc.Km.Parsers
{
    /// <summary>
    /// The options of a knowledge interface as its connection string holds them:
    /// "Type=&lt;OslcKmType&gt;;AdditionalParameters=&lt;the rest, given to the parser&gt;".
    /// </summary>
    public class OslcKmConfigurationOptionsBase
    {
        private const string TypeKey = "Type=";
        private const string AdditionalParametersKey = "AdditionalParameters=";

        public OslcKmType? SelectedOslcKmTypeV1 { get; set; }

        public string AdditionalParameters { get; set; }

        public static OslcKmConfigurationOptionsBase GetOslcKmConfigurationOptionsFromConnectionString(string connectionString, Func<CAKEEngine> getEngine)
        {
            OslcKmConfigurationOptionsBase result = new OslcKmConfigurationOptionsBase();
            result.AdditionalParameters = string.Empty;
            string rest = connectionString ?? string.Empty;
            while (rest.Length > 0)
            {
                if (rest.StartsWith(AdditionalParametersKey, StringComparison.OrdinalIgnoreCase))
                {
                    result.AdditionalParameters = rest.Substring(AdditionalParametersKey.Length);
                    break;
                }
                int end = rest.IndexOf(';');
                string part = end < 0 ? rest : rest.Substring(0, end);
                rest = end < 0 ? string.Empty : rest.Substring(end + 1);
                OslcKmType type;
                if (part.StartsWith(TypeKey, StringComparison.OrdinalIgnoreCase) && Enum.TryParse(part.Substring(TypeKey.Length).Trim(), true, out type))
                {
                    result.SelectedOslcKmTypeV1 = type;
                }
            }
            return result;
        }
    }
}
