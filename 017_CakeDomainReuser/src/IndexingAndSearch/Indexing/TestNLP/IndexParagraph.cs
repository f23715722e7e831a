using System;
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The main window's disambiguation test: a paragraph's sentences as the data store's indexer processes them, one
    /// token a line with the term it is taken as and the term tag chosen for it.
    /// </summary>
    public class IndexParagraph : IndexerTestUserControl
    {
        public IndexParagraph()
            : base("indexButton", "Index", "paragraphTextBox")
        {
        }

        public void Init(DataStore dataStore, bool showUnusedTerms, bool showHiddenRelationships, bool showFoundAbbreviations, bool showNormalizedParagraph,
            bool indexQueries, bool showOnlyRelevantResultsFromHighlightedSubParagraphs, bool multiLanguage)
        {
            this.dataStore = dataStore;
        }

        protected override string Test(string paragraph)
        {
            List<string> lines = new List<string>();
            foreach (List<InputInfo> sentence in dataStore.Indexer.TokenizeText(paragraph))
            {
                foreach (InputInfo token in dataStore.Indexer.ProcessSentence(sentence))
                {
                    Term_Tag termTag = token.GetTermTag();
                    lines.Add(token.InputText + "\t" + (token.InputTerm != null ? token.InputTerm.Name : string.Empty) + "\t" + (termTag != null ? termTag.Description : string.Empty));
                }
                lines.Add(string.Empty);
            }
            return string.Join(Environment.NewLine, lines);
        }
    }
}
