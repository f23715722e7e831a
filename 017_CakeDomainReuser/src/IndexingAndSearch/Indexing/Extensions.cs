using Cake.DomainReuser.Properties;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing
{
    /// <summary>
    /// The indexing screens' helpers.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// The message to show for the value IndexerConfiguration.Load handed back: none when it is a
        /// configuration's code (0 or more, the code of the configuration loaded); the general
        /// CANNOT_LOAD_CONFIGURATION for any other value (the negative values are not told apart).
        /// </summary>
        public static string DisplayLoadIndexerConfigurationErrorMessages(ConfigurationType configurationType, int outputValue)
        {
            return outputValue >= 0 ? null : Resources.CANNOT_LOAD_CONFIGURATION;
        }
    }
}
