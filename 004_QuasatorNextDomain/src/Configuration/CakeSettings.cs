/*
 * Holds database connection details plus timeout, session, configuration-id and language values as
 * plain settable properties. They are filled either all at once by the full constructor or one by
 * one after the parameterless one, and nothing is checked or defaulted.
 */
namespace Quasator.Next.Domain.Configuration
{
    public class CakeSettings
    {
        public string DbType { get; set; }
        public string DbServer { get; set; }
        public string DbName { get; set; }
        public string DbUser { get; set; }
        public string DbPassword { get; set; }
        public bool UseWindowsAuthentication { get; set; }
        public long TimeOutSeconds { get; set; }
        public string CreateSessionIfNotExists { get; set; }
        /// <summary>
        /// This and RetrievalConfigurationId are bytes, so only values 0 to 255 fit.
        /// </summary>
        public byte IndexerConfigurationId { get; set; }
        public byte RetrievalConfigurationId { get; set; }
        public int BaseEngineRefreshTimeout { get; set; }
        /// <summary>
        /// Nullable, so null means no language code was given, unlike the other numbers, which
        /// start at zero.
        /// </summary>
        public int? DatabaseLanguageCode { get; set; }

        /// <summary>
        /// Assigns each argument to the property of the same name; values are stored as passed,
        /// with no checks.
        /// </summary>
        public CakeSettings(string dbType, string dbServer, string dbName, string dbUser, string dbPassword, bool useWindowsAuthentication, long timeOutSeconds, string createSessionIfNotExists, byte indexerConfigurationId, byte retrievalConfigurationId, int baseEngineRefreshTimeout, int? databaseLanguageCode)
        {
            DbType = dbType;
            DbServer = dbServer;
            DbName = dbName;
            DbUser = dbUser;
            DbPassword = dbPassword;
            UseWindowsAuthentication = useWindowsAuthentication;
            TimeOutSeconds = timeOutSeconds;
            CreateSessionIfNotExists = createSessionIfNotExists;
            IndexerConfigurationId = indexerConfigurationId;
            RetrievalConfigurationId = retrievalConfigurationId;
            BaseEngineRefreshTimeout = baseEngineRefreshTimeout;
            DatabaseLanguageCode = databaseLanguageCode;
        }

        /// <summary>
        /// Leaves every string and DatabaseLanguageCode null, the numbers zero and
        /// UseWindowsAuthentication false until set.
        /// </summary>
        public CakeSettings() { }
    }
}
