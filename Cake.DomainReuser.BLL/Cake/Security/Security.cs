using System;
using System.Data;
using Cake.DomainReuser.BLL;
using Cake.IConnectionFactory;
using Cake.Security.Properties;

namespace Cake.Security
{
    /// <summary>
    /// The security profiles of the repository: which operations a user may execute.
    /// </summary>
    public class Security
    {
        private readonly ICakeConnections connections;
        private readonly Users users;

        public Security(ICakeConnections connections, Users users)
        {
            this.connections = connections;
            this.users = users;
        }

        /// <summary>
        /// True when the user is a repository user who is an administrator or whose security
        /// profile grants the operation; otherwise the refusal is given in errorMessage (the operation code stands for
        /// the operation, its code and its permission). With showMessage/logMessage
        /// unset nothing is shown or logged; returnMessage (the default) asks for the refusal text.
        /// </summary>
        public bool CanExecute(string userName, string operation, out string errorMessage, bool showMessage = false, bool logMessage = false, bool returnMessage = true)
        {
            errorMessage = string.Empty;
            UserInfo user = string.IsNullOrWhiteSpace(userName) ? null : users.GetUser(userName);
            if (user != null && (user.IsAdmin || (user.SecurityProfileId.HasValue && ProfileGrants(user.SecurityProfileId.Value, operation))))
            {
                return true;
            }

            errorMessage = returnMessage
                ? string.Format(SecurityResource.CanExecuteFalse, userName, Environment.MachineName, operation, operation, operation)
                : string.Empty;
            return false;
        }

        private bool ProfileGrants(int profileId, string operation)
        {
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM security_profile_operations WHERE profile_id = @profile AND operation = @operation";
                    command.AddParameter("@profile", profileId);
                    command.AddParameter("@operation", operation);
                    return Convert.ToInt32(command.ExecuteScalar()) > 0;
                }
            }
        }
    }
}
