/*
 * Names the keys of a semicolon-separated connection string and turns such a string into a
 * dictionary and back. Parse and Format work as a pair: Format joins entries with the same
 * separators that Parse splits on, and it does no escaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face
{
    /// <summary>
    /// The keys of a requirements tool's connection string ("key=value;key=value") and its reading and writing.
    /// </summary>
    public static class ConnectionParams
    {
        public const string ParamSeparator = ";";
        public const string KeyValueSeparator = "=";
        public const string Provider = "provider";
        public const string DatabaseServer = "DatabaseServer";
        public const string DatabaseLogin = "DatabaseLogin";
        public const string DatabasePassword = "DatabasePassword";
        public const string ProjectLogin = "ProjectLogin";
        public const string ProjectPassword = "ProjectPassword";
        public const string Version = "version";
        public const string AdditionalParameters = "additionalParameters";
        public const string MaxRmsLevelsByOperation = "MaxRmsLevelsByOperation";
        public const string LoadOneLevelOrAllLevelsWhenOpeningProject = "LoadOneLevelOrAllLevelsWhenOpeningProject";
        public const string KeepRmsConsoleOpened = "KeepRmsConsoleOpened";
        public const string LoadingLogVerboseLevel = "LoadingLogVerboseLevel";
        public const string UseActiveQualityDatabase = "UseActiveQualityDatabase";
        public const string CustomQualityDatabase = "CustomQualityDatabase";
        public const string Dsn = "Dsn";
        public const string ProjectUserGroup = "ProjectUserGroup";
        public const string ProjectValidationMode = "ProjectValidationMode";
        public const string ProjectUserDomain = "ProjectUserDomain";
        public const string ProjectUserValidationServer = "ProjectUserValidationServer";
        public const string ProjectArea = "ProjectArea";
        public const string UseFolderMode = "UseFolderMode";
        public const string RequirementArtifactType = "RequirementArtifactType";
        public const string ConfigurationContextURI = "ConfigurationContextURI";
        public const string GlobalConfiguration_ProjectArea = "GlobalConfiguration_ProjectArea";
        public const string IsContextUriFromGlobalConfiguration = "IsContextUriFromGlobalConfiguration";
        public const string GlobalConfigurationURI = "GlobalConfigurationURI";
        public const string ContextURI = "ContextURI";
        public const string ConsumerKey = "ConsumerKey";
        public const string ConsumerSecret = "ConsumerSecret";
        public const string AuthURI = "AuthURI";

        /// <summary>
        /// Reads "key=value;..." into a dictionary whose keys ignore case; a later key replaces an earlier one,
        /// pieces without '=' are skipped.
        /// </summary>
        public static Dictionary<string, string> Parse(string connectionSource)
        {
            // Keys compare ignoring case, so "Provider" and "provider" land in the same entry and
            // the later one wins.
            var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // A null or empty source yields an empty dictionary rather than an exception.
            if (!string.IsNullOrEmpty(connectionSource))
            {
                // RemoveEmptyEntries drops the empty pieces left by doubled or trailing
                // separators, as in "a=1;;b=2;".
                foreach (string pair in connectionSource.Split(new[] { ParamSeparator }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Only the first '=' splits the pair, so a value may itself contain '=':
                    // "k=a=b" gives key "k" and value "a=b".
                    int separator = pair.IndexOf(KeyValueSeparator, StringComparison.Ordinal);
                    // A separator at position 0 means an empty key, so "=x" is skipped just like a
                    // piece with no '=' at all.
                    if (separator > 0)
                    {
                        // Only the key is trimmed: " DatabaseServer = srv" stores key
                        // "DatabaseServer" with value " srv", keeping the leading space.
                        parameters[pair.Substring(0, separator).Trim()] = pair.Substring(separator + 1);
                    }
                }
            }

            return parameters;
        }

        public static string Format(IEnumerable<KeyValuePair<string, string>> parameters)
        {
            // Keeps the enumeration order; a value containing ';' or a key containing '=' will not
            // read back the same through Parse.
            return string.Join(ParamSeparator, parameters.Select(p => p.Key + KeyValueSeparator + p.Value));
        }
    }
}
