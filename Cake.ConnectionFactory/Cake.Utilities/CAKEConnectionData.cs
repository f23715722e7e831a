using Cake.ConnectionFactory.Enums;
using Cake.IConnectionFactory;

namespace Cake.Utilities
{
    /// <summary>
    /// Where a database is and how to log in to it.
    /// </summary>
    public class CAKEConnectionData
    {
        public CAKEDBConnectionType ConnectionType { get; set; }

        public string Server { get; set; }

        public string DataBase { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public bool UseWindowsAuthentication { get; set; }

        public string SecurityInformation { get; set; }

        /// <summary>
        /// The connections of this database.
        /// </summary>
        public ICakeConnections CreateConnectionFactory()
        {
            string error = string.Empty;
            return Cake.ConnectionFactory.Factory.Factory.CreateFactory(ConnectionType, Server, DataBase, User, Password, UseWindowsAuthentication, SecurityInformation, ref error);
        }
    }
}
