using Cake.DomainReuser.BLL.Other_connections;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private OtherConnectionsRepository otherConnectionsRepository;

        /// <summary>
        /// The knowledge manager's connections to other systems (the indexing environments).
        /// </summary>
        public OtherConnectionsRepository OtherConnectionsRepository
        {
            get { return otherConnectionsRepository ?? (otherConnectionsRepository = new OtherConnectionsRepository()); }
        }
    }
}
