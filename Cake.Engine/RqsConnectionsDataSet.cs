using System.Data;

namespace Cake.Engine
{
    /// <summary>
    /// The engine's name for the typed set of repository connections: the same set as Quarinor.Licensing's
    /// (its table, rows and columns), with the serialization a transformation keeps its source connection by.
    /// </summary>
    public class RqsConnectionsDataSet : Quarinor.Licensing.Server.RqsConnectionsDataSet
    {
        /// <summary>
        /// The XML of a one-row connections set holding a copy of the row (with the columns its table has added).
        /// </summary>
        public static string SerializeRqsConnectionV16_AsString(RqsConnectionsRow row)
        {
            RqsConnectionsDataSet connections = new RqsConnectionsDataSet();
            foreach (DataColumn column in row.Table.Columns)
            {
                if (!connections.RqsConnections.Columns.Contains(column.ColumnName))
                {
                    connections.RqsConnections.Columns.Add(column.ColumnName, column.DataType);
                }
            }
            // The values are copied one by one: the row may not be in its table yet (ImportRow skips such a row).
            RqsConnectionsRow copy = connections.RqsConnections.NewRqsConnectionsRow();
            foreach (DataColumn column in row.Table.Columns)
            {
                copy[column.ColumnName] = row[column];
            }
            connections.RqsConnections.Rows.Add(copy);
            return connections.GetXml();
        }
    }
}
