using System.Data;

namespace Quarinor.Bll
{
    internal partial class QualityDatabase
    {
        /// <summary>
        /// The connection string of the quality database the factory connects to.
        /// </summary>
        internal string ConnectionString
        {
            get
            {
                using (IDbConnection connection = _connections?.CreateConnection())
                {
                    return connection?.ConnectionString;
                }
            }
        }

        /// <summary>
        /// An open connection that the caller keeps (for a transaction over several statements).
        /// </summary>
        internal IDbConnection OpenConnection()
        {
            return Open();
        }

        /// <summary>
        /// Runs the statement in the transaction, or on a connection of its own when there is none.
        /// </summary>
        internal int Execute(IDbTransaction transaction, string sql, params object[] parameters)
        {
            if (transaction == null)
            {
                return Execute(sql, parameters);
            }
            using (IDbCommand command = CreateCommand(transaction.Connection, sql, parameters))
            {
                command.Transaction = transaction;
                return command.ExecuteNonQuery();
            }
        }
    }
}
