using Quarinor.Face.Enums;

namespace Quarinor.Face.Doors
{
    /// <summary>
    /// A DOORS database: the requirements tool itself is a host not rebuilt here; the face keeps what its
    /// callers read, including whether the project loading writes a verbose log.
    /// </summary>
    public partial class Database : IDatabase
    {
        public Database(string server, string name)
        {
            Server = server;
            Name = name;
            Capabilities = new DatabaseCapabilities();
        }

        public DatabaseType Type => DatabaseType.Doors;

        public string Server { get; }

        public string Name { get; }

        public DatabaseCapabilities Capabilities { get; }

        public bool IsLoadingLogVerboseLevelEnabled { get; set; }

        public void Disconnect()
        {
        }
    }
}
