using Cake.IConnectionFactory;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// What a session works with: the engine, the repository database's users and security profiles.
    /// </summary>
    public partial class DataStore
    {
        public SessionEngine Engine { get; }
        public ICakeConnections Connections { get; }
        public Users Users { get; }
        public Cake.Security.Security SecurityManager { get; }

        /// <summary>
        /// The indexer of the repository's indexing configuration (a field: callers pass it by reference).
        /// </summary>
        public Cake.Indexer.Indexer Indexer;

        public DataStore(SessionEngine engine, ICakeConnections connections)
        {
            Engine = engine;
            Connections = connections;
            Users = new Users(connections) { Engine = engine };
            SecurityManager = new Cake.Security.Security(connections, Users);
        }

        /// <summary>
        /// Makes the named repository user the engine's active user.
        /// </summary>
        public void SetActiveUser(string userName, bool isAdUser)
        {
            Engine.ActiveUser = isAdUser ? Users.FindDirectoryUser(userName) : Users.GetUser(userName);
        }
    }
}
