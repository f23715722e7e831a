using Quarinor.Face.Enums;

namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// The requirements tool as an authoring client describes it: the tool itself is not opened,
    /// its projects, blocks and requirements are the ones the client passes in.
    /// </summary>
    public partial class AuthoringDatabase : IDatabase
    {
        public AuthoringDatabase(DatabaseType type, string server, string name, string location, string login, string password)
        {
            Type = type;
            Server = server;
            Name = name;
            Location = location;
            Login = login;
            Password = password;
            Capabilities = new DatabaseCapabilities();
            IsConnected = true;
        }

        public DatabaseType Type { get; set; }

        public string Server { get; set; }

        public string Name { get; set; }

        public string Location { get; }

        public string Login { get; }

        public string Password { get; }

        public DatabaseCapabilities Capabilities { get; }

        public bool IsConnected { get; private set; }

        public void Disconnect()
        {
            IsConnected = false;
        }
    }
}
