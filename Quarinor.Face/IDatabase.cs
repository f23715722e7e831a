using Quarinor.Face.Enums;

namespace Quarinor.Face
{
    /// <summary>
    /// The requirements tool a project lives in (server, database and its login).
    /// </summary>
    public partial interface IDatabase
    {
        DatabaseType Type { get; }

        string Server { get; }

        string Name { get; }

        DatabaseCapabilities Capabilities { get; }

        void Disconnect();
    }
}
