/*
 * Copies the connection window's CAKEConnectionData into a DomainReuserConnectionData and hands
 * everything to the overload of CreateCakeEngineAndLoad that takes ref parameters. The out values
 * are preset before that call because C# requires ref arguments to be definitely assigned. Any
 * result that overload leaves untouched comes back as null, DateTime.MinValue or an empty error
 * string.
 */
using System;
using Cake.Engine;
using Cake.Indexer;
using Cake.Utilities;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// Creates and loads another engine on a bare database connection (a library, a certificate), with no product
        /// user: as the overload on the connection window's data, each result handed back as out.
        /// </summary>
        public static void CreateCakeEngineAndLoad(CAKEConnectionData connectionData, int indexerConfigurationId, int retrievalConfigurationId, bool loadGeneralElements,
            bool createSchema, bool databaseCleared, CAKEEngine myEngine, bool copyingV16, bool createIndexer, out CAKEEngine otherEngine, out CAKERetrieval retrieval,
            out IndexerConfiguration indexerConfiguration, out Cake.Indexer.Indexer indexer, out DateTime indexerCreationDateTime, out string errors,
            out RetrievalConfiguration retrievalConfiguration, object progress)
        {
            // Only these seven connection settings are copied across; any other property of the
            // new parameters object keeps its default.
            DomainReuserConnectionData parameters = new DomainReuserConnectionData
            {
                ConnectionType = connectionData.ConnectionType,
                Server = connectionData.Server,
                DataBase = connectionData.DataBase,
                User = connectionData.User,
                Password = connectionData.Password,
                UseWindowsAuthentication = connectionData.UseWindowsAuthentication,
                SecurityInformation = connectionData.SecurityInformation
            };
            otherEngine = null;
            retrieval = null;
            indexerConfiguration = null;
            indexer = null;
            indexerCreationDateTime = DateTime.MinValue;
            errors = string.Empty;
            retrievalConfiguration = null;
            // Every other argument, progress included, is passed through unchanged.
            CreateCakeEngineAndLoad(parameters, indexerConfigurationId, retrievalConfigurationId, loadGeneralElements, createSchema, databaseCleared, myEngine, copyingV16,
                createIndexer, ref otherEngine, ref retrieval, ref indexerConfiguration, ref indexer, ref indexerCreationDateTime, ref errors, ref retrievalConfiguration, progress);
        }
    }
}
