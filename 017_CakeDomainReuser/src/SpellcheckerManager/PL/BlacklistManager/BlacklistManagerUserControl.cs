using Cake.Engine;
using Cake.Indexer;

namespace Cake.DomainReuser.SpellcheckerManager.PL.BlacklistManager
{
    /// <summary>
    /// The words the spell checker never offers, for the indexer configuration it runs in.
    /// </summary>
    public class BlacklistManagerUserControl : WordListManagerUserControl
    {
        private CAKEEngine engine;
        private IndexerConfiguration indexerConfiguration;

        public BlacklistManagerUserControl()
            : base("Blacklist dictionary")
        {
        }

        protected override string FileName
        {
            get { return string.Format("blacklist_{0}.txt", indexerConfiguration != null ? indexerConfiguration.Name : string.Empty); }
        }

        public void Init(CAKEEngine engine, IndexerConfiguration indexerConfiguration)
        {
            this.engine = engine;
            this.indexerConfiguration = indexerConfiguration;
            LoadInternal();
        }
    }
}
