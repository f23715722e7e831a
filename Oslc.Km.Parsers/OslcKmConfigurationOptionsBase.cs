/*
 * Parses a semicolon-separated key=value connection string into typed settings plus a table of
 * leftover parameters, and reads those parameters back as a string, a boolean or an integer.
 * GetOslcKmConfigurationOptionsFromConnectionString walks the string one part at a time and hands
 * each pair to ReadParameter. ReadParameter sends the known keys to properties and stores every
 * other key in the case-insensitive dictionary. AdditionalParameters is kept in that same
 * dictionary through its property. A value that does not parse as its enum is dropped and leaves
 * the property unchanged.
 */
using System;
using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// The options of a knowledge interface as its connection string holds them: "key=value" pairs separated by ';'
    /// (Type: the parser's type; Source, OslcKmType, OslcKmSubType: the source and type chosen in the connection
    /// window; Uri: the file or service; any other name: a parser parameter), and last
    /// "AdditionalParameters=&lt;the rest, given to the parser&gt;".
    /// </summary>
    public partial class OslcKmConfigurationOptionsBase
    {
        private const string TypeKey = "Type";
        private const string AdditionalParametersKey = "AdditionalParameters";
        private const string SourceKey = "Source";
        private const string OslcKmTypeKey = "OslcKmType";
        private const string OslcKmSubTypeKey = "OslcKmSubType";
        private const string UriKey = "Uri";

        /// <summary>
        /// Keys are compared without regard to case, so timeout and Timeout are the same entry. A
        /// later pair with the same key replaces the earlier value.
        /// </summary>
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Oslc.Km.Parsers.OslcKmType? SelectedOslcKmTypeV1 { get; set; }

        public string AdditionalParameters
        {
            // Stored in the same dictionary as the parser parameters, so updating the
            // AdditionalParameters name through UpdateParameterByName changes this property too.
            get { return GetStringParameterByNameFromConnectionParams(AdditionalParametersKey); }
            set { UpdateParameterByName(AdditionalParametersKey, value); }
        }

        public OslcKmSource SelectedOslcKmSource { get; set; }

        public OslcKmType? SelectedOslcKmType { get; set; }

        public OslcKmSubType? SelectedOslcKmSubType { get; set; }

        /// <summary>
        /// Gives UNKNOWN when no OslcKmType was read; the subtype property below works the same
        /// way.
        /// </summary>
        public OslcKmType SelectedOslcKmTypeOrDefault
        {
            get { return SelectedOslcKmType ?? OslcKmType.UNKNOWN; }
        }

        public OslcKmSubType SelectedOslcKmSubTypeOrDefault
        {
            get { return SelectedOslcKmSubType ?? OslcKmSubType.UNKNOWN; }
        }

        /// <summary>
        /// The file or the service that the interface reads.
        /// </summary>
        public string UriString { get; set; }

        public string GetStringParameterByNameFromConnectionParams(string name)
        {
            string value;
            // Returns null when the key is missing; names match without regard to case.
            return parameters.TryGetValue(name, out value) ? value : null;
        }

        public bool GetBooleanParameterByNameFromConnectionParams(string name, bool defaultValue)
        {
            bool value;
            // bool.TryParse accepts only true or false, in any case and with surrounding spaces. A
            // missing key, or text such as 1 or yes, gives defaultValue.
            return bool.TryParse(GetStringParameterByNameFromConnectionParams(name), out value) ? value : defaultValue;
        }

        /// <summary>
        /// -1 when the parameter is missing or not a number (no rule, no database).
        /// </summary>
        public int GetIntegerParameterByNameFromConnectionParams(string name)
        {
            int value;
            // A stored -1 reads the same as a missing or non-numeric value.
            return int.TryParse(GetStringParameterByNameFromConnectionParams(name), out value) ? value : -1;
        }

        /// <summary>
        /// Sets the parser parameter to the value's text; a null value removes it.
        /// </summary>
        public void UpdateParameterByName(string name, object value)
        {
            if (value == null)
            {
                parameters.Remove(name);
            }
            else
            {
                // Written with the invariant culture, so 1.5 becomes "1.5" and true becomes
                // "True". GetBooleanParameterByNameFromConnectionParams reads "True" back as true.
                parameters[name] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public static OslcKmConfigurationOptionsBase GetOslcKmConfigurationOptionsFromConnectionString(string connectionString, Func<CAKEEngine> getEngine)
        {
            OslcKmConfigurationOptionsBase result = new OslcKmConfigurationOptionsBase();
            // Set first so that AdditionalParameters reads as an empty string, not null, when the
            // connection string has no such entry.
            result.AdditionalParameters = string.Empty;
            // A null connection string is read as empty and gives these defaults.
            string rest = connectionString ?? string.Empty;
            while (rest.Length > 0)
            {
                // Checked before splitting: everything after AdditionalParameters= is taken whole,
                // semicolons included, and parsing stops. For example,
                // "Uri=a.xlsx;AdditionalParameters=x=1;y=2" gives UriString a.xlsx and
                // AdditionalParameters x=1;y=2. The check runs on the untrimmed text, so a space
                // before the key makes it an ordinary pair that is cut at the next semicolon.
                if (rest.StartsWith(AdditionalParametersKey + "=", StringComparison.OrdinalIgnoreCase))
                {
                    result.AdditionalParameters = rest.Substring(AdditionalParametersKey.Length + 1);
                    break;
                }
                // A part with no ';' after it is the last one. Empty parts from ";;" are skipped
                // by the check below.
                int end = rest.IndexOf(';');
                string part = end < 0 ? rest : rest.Substring(0, end);
                rest = end < 0 ? string.Empty : rest.Substring(end + 1);
                int separator = part.IndexOf('=');
                // Requiring separator > 0 skips parts with no '=' and parts with an empty key.
                // Only the first '=' splits the pair, so the value may hold more '=' signs; key
                // and value are both trimmed.
                if (separator > 0)
                {
                    result.ReadParameter(part.Substring(0, separator).Trim(), part.Substring(separator + 1).Trim());
                }
            }
            return result;
        }

        private void ReadParameter(string key, string value)
        {
            Oslc.Km.Parsers.OslcKmType typeV1;
            OslcKmSource source;
            OslcKmType type;
            OslcKmSubType subType;
            // Type fills SelectedOslcKmTypeV1, an enum from Oslc.Km.Parsers, while OslcKmType
            // fills SelectedOslcKmType, which is a different enum. Enum.TryParse also accepts a
            // number, even one with no named member.
            if (string.Compare(key, TypeKey, true) == 0)
            {
                if (Enum.TryParse(value, true, out typeV1))
                {
                    SelectedOslcKmTypeV1 = typeV1;
                }
            }
            else if (string.Compare(key, SourceKey, true) == 0)
            {
                if (Enum.TryParse(value, true, out source))
                {
                    SelectedOslcKmSource = source;
                }
            }
            else if (string.Compare(key, OslcKmTypeKey, true) == 0)
            {
                if (Enum.TryParse(value, true, out type))
                {
                    SelectedOslcKmType = type;
                }
            }
            else if (string.Compare(key, OslcKmSubTypeKey, true) == 0)
            {
                if (Enum.TryParse(value, true, out subType))
                {
                    SelectedOslcKmSubType = subType;
                }
            }
            else if (string.Compare(key, UriKey, true) == 0)
            {
                UriString = value;
            }
            else
            {
                // Every other key goes to the dictionary, including AdditionalParameters when it
                // did not begin its part.
                parameters[key] = value;
            }
        }
    }
}
