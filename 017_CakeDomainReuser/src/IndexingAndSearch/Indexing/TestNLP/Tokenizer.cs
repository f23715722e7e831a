using System;
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Indexer;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The main window's tokenization test: a text split by the data store's indexer into sentences and tokens, one
    /// token a line (its text and, when it is a term, the term's name), a blank line between sentences.
    /// </summary>
    public class Tokenizer : IndexerTestUserControl
    {
        public Tokenizer()
            : base("tokenizeButton", "Tokenize")
        {
        }

        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        protected override string Test(string text)
        {
            List<List<InputInfo>> sentences = dataStore.Indexer.TokenizeText(text);
            return string.Join(Environment.NewLine + Environment.NewLine, sentences.Select(sentence =>
                string.Join(Environment.NewLine, sentence.Select(token => token.InputTerm != null ? token.InputText + "\t" + token.InputTerm.Name : token.InputText))));
        }
    }
}
