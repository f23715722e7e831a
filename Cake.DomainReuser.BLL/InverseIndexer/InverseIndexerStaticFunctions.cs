using System;
using System.IO;
using System.Linq;
using System.Data;
using Cake.ConnectionFactory.Factory;
using Cake.Engine;
using Cake.IConnectionFactory;

namespace Cake.DomainReuser.BLL.InverseIndexer
{
    /// <summary>
    /// The source engine of a transformation: a transformation that reads the texts of another engine keeps that
    /// engine's connection in its comments, as the XML of a one-row RqsConnectionsDataSet.
    /// </summary>
    public static partial class InverseIndexerStaticFunctions
    {
        /// <summary>
        /// Opens the engine of the stored connection as the source engine: the target engine itself when the
        /// connection is the target's database, else a new engine on that database under the process's licence.
        /// False, with the reason (the database name between quotes), when the text holds no connection, the
        /// database can't be reached or the licence refuses. The configuration codes are the source's indexing and
        /// retrieval ones, which the caller loads on the engine it gets.
        /// </summary>
        public static bool LoadEngineFromString(string ConnectionXML, ref CAKEEngine TargetEngine, ref CAKEEngine SourceEngine,
            int IndexerConfiguration, int RetrievalConfiguration, ref string ErrorMessage)
        {
            RqsConnectionsDataSet.RqsConnectionsRow row = ReadConnection(ConnectionXML);
            if (row == null)
            {
                ErrorMessage = "The transformation stores no source database connection.";
                return false;
            }
            string dataBase = row["DbName"] as string;
            try
            {
                ICakeConnections target = TargetEngine != null ? TargetEngine.Connection : null;
                if (target != null && target.ConnectionType == row.DbType &&
                    string.Equals(target.Server, row.DbServer, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(target.DataBase, row.DbName, StringComparison.OrdinalIgnoreCase))
                {
                    SourceEngine = TargetEngine;
                    return true;
                }
                string error = null;
                ICakeConnections connection = Factory.CreateFactory(row.DbType, row.DbServer, row.DbName, row.DbUser, row.DbPassword,
                    !row.IsNull("UseWindowsAuthentication") && row.UseWindowsAuthentication, row.SecurityInformation, ref error, true);
                if (connection == null)
                {
                    ErrorMessage = string.Format("Cannot open the source database '{0}': {1}", dataBase, error);
                    return false;
                }
                SourceEngine = new CAKEEngine(true, connection, null);
                return true;
            }
            catch (Exception ex)
            {
                SourceEngine = null;
                ErrorMessage = string.Format("Cannot open the source database '{0}': {1}", dataBase, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The name of the stored connection: the name the server gave it, else its database and server as
        /// <see cref="GetConnectionStringFormated"/> writes them for an engine; empty when the text holds none.
        /// </summary>
        public static string GetConnectionName(string ConnectionXML)
        {
            RqsConnectionsDataSet.RqsConnectionsRow row = ReadConnection(ConnectionXML);
            if (row == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrWhiteSpace(row.ConnectionName))
            {
                return row.ConnectionName;
            }
            return Format(row["DbServer"] as string, row["DbName"] as string);
        }

        /// <summary>
        /// The engine's database and server as the transformation screens show them ("database (server)", the
        /// database alone when there is no server); empty for an engine with no connection.
        /// </summary>
        public static string GetConnectionStringFormated(CAKEEngine Engine)
        {
            if (Engine == null || Engine.Connection == null)
            {
                return string.Empty;
            }
            return Format(Engine.DBServer, Engine.DBSource);
        }

        private static string Format(string server, string dataBase)
        {
            return string.IsNullOrWhiteSpace(server) ? dataBase ?? string.Empty : string.Format("{0} ({1})", dataBase, server);
        }

        /// <summary>
        /// The connection row of the stored XML; null when the text is empty, not XML or holds no row.
        /// </summary>
        private static RqsConnectionsDataSet.RqsConnectionsRow ReadConnection(string ConnectionXML)
        {
            if (string.IsNullOrWhiteSpace(ConnectionXML))
            {
                return null;
            }
            RqsConnectionsDataSet connections = new RqsConnectionsDataSet();
            try
            {
                connections.ReadXml(new StringReader(ConnectionXML), XmlReadMode.InferSchema);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
            return connections.RqsConnections.Rows.Cast<RqsConnectionsDataSet.RqsConnectionsRow>().FirstOrDefault();
        }
    }
}
