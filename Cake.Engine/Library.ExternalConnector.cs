using System;
using System.IO;
using System.Data;
using Cake.Engine.RmsConnections;

namespace Cake.Engine
{
    public partial class Library
    {
        /// <summary>
        /// The entry is a quality certificate rather than a library.
        /// </summary>
        public bool IsQualityCertificate { get; set; }

        /// <summary>
        /// An external connector's URI: its connection table (one row) as XML with its schema.
        /// </summary>
        public static string SerializeExternalUri(RmsConnectionsDataTable Connection)
        {
            using (StringWriter writer = new StringWriter())
            {
                Connection.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }

        /// <summary>
        /// The connection an external connector's URI holds (see SerializeExternalUri); null, with the reason in
        /// Error, when it holds none.
        /// </summary>
        internal static RmsConnectionsRow GetExternalConnectorRowFromUri(string ExternalUri, out string Error)
        {
            Error = string.Empty;
            if (string.IsNullOrWhiteSpace(ExternalUri))
            {
                Error = "The external connector has no URI.";
                return null;
            }
            try
            {
                RmsConnectionsDataTable connection = new RmsConnectionsDataTable().EnsureSavedConnectionColumns();
                using (StringReader reader = new StringReader(ExternalUri))
                {
                    connection.ReadXml(reader);
                }
                if (connection.Rows.Count == 0)
                {
                    Error = "The external connector's URI holds no connection.";
                    return null;
                }
                return (RmsConnectionsRow)connection.Rows[0];
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return null;
            }
        }
    }
}
