using Cake.ConnectionFactory.Enums;
using System.Data;

namespace Cake.IConnectionFactory
{
    /// <summary>
    /// The connections of one database, as made by Cake.ConnectionFactory.Factory.Factory.
    /// </summary>
    public interface ICakeConnections
    {
        CAKEDBConnectionType ConnectionType { get; }

        string Server { get; }

        string DataBase { get; }

        string User { get; }

        string SecurityInformation { get; }

        /// <summary>
        /// A new connection to the database, not opened yet.
        /// </summary>
        IDbConnection CreateConnection();

        /// <summary>
        /// Opens and closes a connection; false with the reason in error when it fails.
        /// </summary>
        bool CheckConnection(ref string error);

        void DisconnectAditionalConnections();
    }
}
