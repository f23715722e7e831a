using System;
using System.Security.Principal;
using Cake.IConnectionFactory;

namespace Cake.DomainReuser.BLL
{
    public static partial class UsersRepository
    {
        /// <summary>
        /// The account the program runs under.
        /// </summary>
        public static WindowsIdentity GetCurrentUser()
        {
            return WindowsIdentity.GetCurrent();
        }

        public static string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Directory validation: the account the program runs under must be a user of the repository the connection
        /// data opens (with or without its domain); isAdmin tells whether it is an administrator.
        /// </summary>
        public static bool ValidateLdap(DomainReuserConnectionData connectionData, ref bool isAdmin)
        {
            string error = null;
            ICakeConnections connections = Cake.ConnectionFactory.Factory.Factory.CreateFactory(connectionData.ConnectionType, connectionData.Server, connectionData.DataBase,
                connectionData.User, connectionData.Password, connectionData.UseWindowsAuthentication, connectionData.SecurityInformation, ref error);
            return new Users(connections).ValidateLdap(GetCurrentUser().Name, ref isAdmin);
        }
    }
}
