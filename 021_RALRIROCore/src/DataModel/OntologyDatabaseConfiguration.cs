using Newtonsoft.Json;

namespace RALRIRO.Core.DataModel
{
    /// <summary>
    /// Bound from the "cake_properties" section; fields missing from the JSON keep their type
    /// defaults.
    /// </summary>
    public class OntologyDatabaseConfiguration
    {
        [JsonProperty("createIndexer")]
        public bool CreateIndexer { get; set; }
        /// <summary>
        /// Constant meaning the database connection type. Only takes two values : SQLSERVICE or ONTOLGOICOMMUNICATION
        /// </summary>
        [JsonProperty("dbType")]
        public string DatabaseType { get;  set; }
        /// <summary>
        /// The server DNS where the database is located
        /// </summary>
        [JsonProperty("dbServer")]
        public string DatabaseAddress { get;  set; }
        /// <summary>
        /// The database Name
        /// </summary>
        [JsonProperty("dbName")]
        public string DatabaseName { get;  set; }
        /// <summary>
        /// The database user to be used, if using the WindowsAuthenticationm it doesn't read the value
        /// </summary>
        [JsonProperty("dbUser")]
        public string DatabaseUser { get;  set; }
        /// <summary>
        /// The database password, if using the WindowsAuthentication the password doesn't read the value. Only for temporary use, if using the Windows Authentication the credentials will be asked when opening the connection.
        /// </summary>
        [JsonProperty("dbPassword")]
        public string DatabasePassword { get;  set; }
        /// <summary>
        /// When true it used Windows Authentication for database, when false Sql Server Authentication
        /// </summary>
        [JsonProperty("useWindowsAuthentication")]
        public bool DatabaseWithWindowsAuthentication { get;  set; }
        /// <summary>
        /// The number of seconds that SQL Server will wait for a response from the database querys.
        /// </summary>
        [JsonProperty("timeOutSeconds")]
        public long DatabaseTimeout { get;  set; }
        /// <summary>
        /// A byte, so JSON values outside 0 to 255 fail deserialization, which fails the whole
        /// settings load.
        /// </summary>
        [JsonProperty("indexerConfigurationIndex")]
        public byte IndexerConfigurationIndex { get; set; }
        [JsonProperty("languageJC")]
        public int LanguageJC { get; set; }
        [JsonProperty("loadGeneralElements")]
        public bool LoadGeneralElements { get; set; }
        /// <summary>
        /// Same 0 to 255 range as the indexer index; an out of range value fails the whole settings
        /// load.
        /// </summary>
        [JsonProperty("retrievalConfigurationIndex")]
        public byte RetrievalConfigurationIndex { get; set; }
    }
}
