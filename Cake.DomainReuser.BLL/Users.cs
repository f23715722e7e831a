using System;
using System.Data;
using Cake.IConnectionFactory;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The users of the data store's repository database.
    /// </summary>
    public partial class Users
    {
        private readonly ICakeConnections connections;

        public Users(ICakeConnections connections)
        {
            this.connections = connections;
        }

        /// <summary>
        /// The user of that name, or null.
        /// </summary>
        public UserInfo GetUser(string userName)
        {
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT internal_code, name, is_admin, security_profile_id FROM users WHERE name = @name";
                    command.AddParameter("@name", userName);
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            return null;
                        }

                        return new UserInfo
                        {
                            InternalCode = Convert.ToInt32(reader.GetValue(0)),
                            Name = reader.GetString(1),
                            IsAdmin = Convert.ToInt32(reader.GetValue(2)) != 0,
                            SecurityProfileId = reader.IsDBNull(3) ? (int?)null : Convert.ToInt32(reader.GetValue(3))
                        };
                    }
                }
            }
        }

        /// <summary>
        /// The user of a directory account: by its full name (DOMAIN\\user), else by its short name.
        /// </summary>
        public UserInfo FindDirectoryUser(string accountName)
        {
            UserInfo user = GetUser(accountName);
            int separator = accountName.LastIndexOf('\\');
            if (user == null && separator >= 0)
            {
                user = GetUser(accountName.Substring(separator + 1));
            }

            return user;
        }

        /// <summary>
        /// True when the directory account (DOMAIN\user or user) is a user of the repository.
        /// </summary>
        public bool ValidateLdap(string userName, ref bool isAdmin)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                return false;
            }

            UserInfo user = FindDirectoryUser(userName);
            if (user == null)
            {
                return false;
            }

            isAdmin = user.IsAdmin;
            return true;
        }
    }
}
