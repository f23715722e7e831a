using Cake.ConnectionFactory.Enums;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A database the repository's changes are federated to: its connection and whether it takes them now.
    /// </summary>
    public class FederatedDatabase
    {
        public CAKEDBConnectionType ConnectionType { get; set; }

        public string Server { get; set; }

        public string DataBase { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public bool UseWindowsAuthentication { get; set; }

        public bool Active { get; set; }

        public override string ToString()
        {
            return string.IsNullOrWhiteSpace(Server) ? DataBase : Server + "\\" + DataBase;
        }
    }
}
