using Cake.ConnectionFactory.Enums;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// What the connection window gives the knowledge manager to open a repository: the database connection
    /// (type, server, database, credentials, security information), the product user and password (or the directory
    /// validation), the working language when one is already chosen (null makes the loader pick it) and the verbose
    /// mode of the session.
    /// </summary>
    public class DomainReuserConnectionData
    {
        public CAKEDBConnectionType ConnectionType { get; set; }

        public string Server { get; set; }

        public string DataBase { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public bool UseWindowsAuthentication { get; set; }

        public string SecurityInformation { get; set; }

        public Language Language { get; set; }

        public string DomainReuserUser { get; set; }

        public string DomainReuserPassword { get; set; }

        public bool UseActiveDirectoryValidation { get; set; }

        public bool VerboseModeEnabled { get; set; }
    }
}
