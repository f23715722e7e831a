using Cake.IConnectionFactory;

namespace Quarinor.Bll
{
    public partial class DataBaseManager
    {
        /// <summary>
        /// A manager for the engine's indexer and retrieval configurations as the web sessions hold their codes.
        /// </summary>
        public DataBaseManager(ICakeConnections connectionFactory, int indexerConfigurationId, int retrievalConfigurationId)
            : this(connectionFactory, (byte)indexerConfigurationId, (byte)retrievalConfigurationId)
        {
        }
    }
}
