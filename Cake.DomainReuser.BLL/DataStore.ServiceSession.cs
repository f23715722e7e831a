using Cake.Engine;
using Cake.IConnectionFactory;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// The data store of a service session: its engine and repository connections, with the retrieval the
        /// session's quality assessment reads.
        /// </summary>
        public DataStore(SessionEngine engine, ICakeConnections connections, CAKERetrieval retrieval)
            : this(engine, connections)
        {
            Retrieval = retrieval;
        }
    }
}
