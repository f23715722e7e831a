/*
 * Holds the connection and engine settings that CakeDriver.BuildCakeDriver reads to build a CAKE
 * engine, indexer and retrieval for a crawler thread. Members map to JSON keys through
 * JsonProperty, so a Newtonsoft.Json round trip keeps the listed key names, including those that
 * differ from the member names, such as Server_license and Connection_type. DatabaseManagerType
 * and DbUseWindowsAuthentication carry no attribute, but as public properties Newtonsoft.Json
 * still writes and reads them under their own names.
 */
using Cake.ConnectionFactory.Enums;
using Newtonsoft.Json;
using Quarinor.Licensing.Server;

namespace Ralleno.NET.Core.CAKE {
    public class CakeConnector {
        /// <summary>
        /// Compared with the cached indexer repository's DBServer in BuildCakeDriver; a different
        /// value makes the calling thread get a new driver.
        /// </summary>
        [JsonProperty("ServerName")]
        public string ServerName;

        /// <summary>
        /// Compared with the cached indexer repository's DBSource in the same way as ServerName.
        /// </summary>
        [JsonProperty("DatabaseName")]
        public string DatabaseName;

        [JsonProperty("UserName")]
        public string UserName;

        [JsonProperty("Password")]
        public string Password;

        /// <summary>
        /// BuildCakeDriver passes this as the license source only when it builds a driver without a
        /// thread cache.
        /// </summary>
        [JsonProperty("Server_license")]
        public string ServerLicense;

        /// <summary>
        /// Selects the connection kind handed to Factory.CreateFactory when the engine is built.
        /// </summary>
        [JsonProperty("Connection_type")]
        public CAKEDBConnectionType Connection_type;

        /// <summary>
        /// indexer configuration index
        /// </summary>
        [JsonProperty("IndexerConfigurationIndex")]
        public byte IndexerConfigurationIndex { get; set; }

        /// <summary>
        /// retrieval proccess configuration
        /// </summary>
        [JsonProperty("RetrievalConfigurationId")]
        public byte RetrievalConfigurationId { get; set; }

        /// <summary>
        /// does load Ontology
        /// </summary>
        [JsonProperty("LoadGeneralElements")]
        public bool LoadGeneralElements { get; set; }

        /// <summary>
        /// loads indexer and configuration
        /// </summary>

        [JsonProperty("CreateIndexer")]
        public bool CreateIndexer { get; set; }

        /// <summary>
        /// setting language
        /// </summary>
        [JsonProperty("LanguageJC")]
        public int LanguageJC { get; set; }

        /// <summary>
        /// Passed unchanged to Factory.CreateFactory together with the user name and password.
        /// </summary>
        [JsonProperty("SecurityInformation")]
        public string SecurityInformation { get; set; }

        public QuarinorDbType DatabaseManagerType { get; set; }
        public bool DbUseWindowsAuthentication { get; set; }

        /// <summary>
        /// Lets the JSON deserializer create an instance and fill the members afterwards.
        /// </summary>
        public CakeConnector() { }

        /// <summary>
        /// Parameter order differs from member order: password is second and the database manager
        /// type third, so positional calls must follow this signature.
        /// </summary>
        public CakeConnector(string serverName,
                       string password,
                       QuarinorDbType databaseManagerType,
                       string databaseName,
                       bool dbUseWindowsAuthentication,
                       string userName,
                       string serverLicense,
                       CAKEDBConnectionType connection_type,

                       byte indexerConfigurationIndex,
                       byte retrievalConfigurationId,
                       bool loadGeneralElements,
                       bool createIndexer,
                       int languageJC,
                       string securityInformation) {
            ServerName = serverName;
            Password = password;
            DatabaseManagerType = databaseManagerType;
            DatabaseName = databaseName;
            DbUseWindowsAuthentication = dbUseWindowsAuthentication;
            UserName = userName;
            ServerLicense = serverLicense;
            Connection_type = connection_type;
            IndexerConfigurationIndex = indexerConfigurationIndex;
            RetrievalConfigurationId = retrievalConfigurationId;
            LoadGeneralElements = loadGeneralElements;
            CreateIndexer = createIndexer;
            LanguageJC = languageJC;
            SecurityInformation = securityInformation;
        }
    }
}
