using System.Collections.Generic;
using DevExpress.XtraSpellChecker;

namespace Cake.Utilities
{
    /// <summary>
    /// One spell checker per indexer, shared by the sessions that use that indexer.
    /// </summary>
    public static class DevExpressSpellChecker
    {
        private static readonly Dictionary<Cake.Indexer.Indexer, SpellChecker> _spellCheckers = new Dictionary<Cake.Indexer.Indexer, SpellChecker>();

        /// <summary>
        /// The indexer's checker, created on first use. Null for a null indexer.
        /// </summary>
        public static SpellChecker GetOrCreateSharedSpellChecker(Cake.Indexer.Indexer indexer)
        {
            if (indexer == null)
            {
                return null;
            }

            lock (_spellCheckers)
            {
                if (!_spellCheckers.TryGetValue(indexer, out SpellChecker spellChecker))
                {
                    spellChecker = new SpellChecker();
                    _spellCheckers.Add(indexer, spellChecker);
                }
                return spellChecker;
            }
        }

        /// <summary>
        /// Makes sure the indexer's checker is in the cache before quality is calculated.
        /// </summary>
        public static void EnsureSpellcheckerByIndexerInCache(Cake.Indexer.Indexer indexer)
        {
            GetOrCreateSharedSpellChecker(indexer);
        }
    }
}
