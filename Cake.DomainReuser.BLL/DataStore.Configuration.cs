using Cake.Indexer;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// The data store's indexing configuration, as the spell-checker tester and the main window name it.
        /// </summary>
        public IndexerConfiguration Configuration
        {
            get { return IndexerConfiguration; }
        }
    }
}
