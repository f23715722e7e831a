using Cake.Indexer;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// The data store's indexing configuration (another name for IndexerConfiguration).
        /// </summary>
        public IndexerConfiguration Configuration
        {
            get { return IndexerConfiguration; }
        }
    }
}
