/*
 * Gives code in the assembly access to the connection source the database runs on.
 */
using Cake.IConnectionFactory;

namespace Quarinor.Bll
{
    internal partial class QualityDatabase
    {
        internal ICakeConnections Connections => _connections;
    }
}
