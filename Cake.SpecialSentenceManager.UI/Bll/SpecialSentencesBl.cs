using System;
using System.Linq;
using Cake.Engine;
using Cake.Indexer;

namespace Cake.SpecialSentenceManager.UI.Bll
{
    /// <summary>
    /// The special sentences of an indexer's engine, as the special-sentence screens keep them.
    /// </summary>
    public partial class SpecialSentencesBl
    {
        private readonly Indexer.Indexer indexer;

        public SpecialSentencesBl(Indexer.Indexer indexer)
        {
            this.indexer = indexer;
        }

        /// <summary>
        /// Adds the sentence (trimmed) under the special-sentence type. False, with nothing added, for an empty
        /// sentence or one the type already holds (in any case). changeSuggestion tells whether the editor changed the
        /// suggested sentence: the sentence is kept either way. With refreshIndexer the indexer reads its indexable
        /// patterns again.
        /// </summary>
        public bool InsertSpecialSentence(string sentence, int typeId, bool changeSuggestion, bool refreshIndexer)
        {
            string text = sentence == null ? string.Empty : sentence.Trim();
            CAKEEngine engine = indexer.Engine;
            if (text.Length == 0 || engine.SpecialSentences.Values.Any(other => other.TypeId == typeId
                && other.State != Engine.Enums.CAKEElementState.Deleted
                && string.Equals(other.Sentence, text, StringComparison.CurrentCultureIgnoreCase)))
            {
                return false;
            }
            engine.AddSpecialSentence(text, typeId);
            if (refreshIndexer)
            {
                indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            }
            return true;
        }
    }
}
