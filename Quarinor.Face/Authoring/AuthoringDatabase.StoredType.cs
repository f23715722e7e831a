using Quarinor.Face.Enums;

namespace Quarinor.Face.Authoring
{
    public partial class AuthoringDatabase
    {
        /// <summary>
        /// A database as the quality database's row gives it: its tool type as stored (none: 0).
        /// </summary>
        public AuthoringDatabase(int? type, string server, string name, string location, string login, string password)
            : this((DatabaseType)(type ?? 0), server, name, location, login, password)
        {
        }
    }
}
