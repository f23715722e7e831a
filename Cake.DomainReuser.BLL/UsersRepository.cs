using System;
using System.Data;
using Cake.Engine;
using Cake.IConnectionFactory;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The users table of a repository database.
    /// </summary>
    public static partial class UsersRepository
    {
        /// <summary>
        /// True when the user exists with that password, given as typed (the table keeps it ciphered, as the start and the
        /// users form store it) or already encrypted; isAdmin tells whether the user administers the repository.
        /// needEngineToCreateUser is true when the repository has no users yet (a new, empty database has no users table):
        /// the engine creates the known users on loading.
        /// </summary>
        public static bool ValidateUser(ICakeConnections connections, string userName, string password, ref bool needEngineToCreateUser, ref bool isAdmin)
        {
            needEngineToCreateUser = false;
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                if (!RepositorySchema.TableExists(connections, connection, 0, "users"))
                {
                    needEngineToCreateUser = true;
                    return false;
                }
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM users";
                    needEngineToCreateUser = Convert.ToInt32(command.ExecuteScalar()) == 0;
                    command.CommandText = "SELECT password, is_admin FROM users WHERE name = @name";
                    command.AddParameter("@name", userName);
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read() || !(string.Equals(reader.GetString(0), password, StringComparison.Ordinal)
                            || string.Equals(reader.GetString(0), Users.CiphString(password ?? string.Empty), StringComparison.Ordinal)))
                        {
                            return false;
                        }

                        isAdmin = Convert.ToInt32(reader.GetValue(1)) != 0;
                        return true;
                    }
                }
            }
        }
    }
}
