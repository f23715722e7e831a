using System;
using System.Linq;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The main window's normalization test: each word of a text with the terms the data store's indexer normalizes
    /// it to, one word a line.
    /// </summary>
    public class Normalizer : IndexerTestUserControl
    {
        public Normalizer()
            : base("normalizeButton", "Normalize")
        {
        }

        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        protected override string Test(string text)
        {
            string[] words = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return string.Join(Environment.NewLine, words.Select(word =>
                word + "\t" + string.Join(" | ", dataStore.Indexer.NormalizeWord(word).Select(term => term.Name))));
        }
    }
}
