using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The main window's disambiguation test: a paragraph's sentences as the data store's indexer processes them, one
    /// token a line with the term it is taken as and the term tag chosen for it.
    /// </summary>
    public class IndexParagraph : UserControl
    {
        private DataStore dataStore;
        private readonly TextBox paragraphTextBox;
        private readonly TextBox resultTextBox;

        public IndexParagraph()
        {
            paragraphTextBox = new TextBox { Name = "paragraphTextBox", Dock = DockStyle.Top, Height = 80, Multiline = true, ScrollBars = ScrollBars.Vertical };
            Button indexButton = new Button { Name = "indexButton", Text = "Index", Dock = DockStyle.Top };
            resultTextBox = new TextBox { Name = "resultTextBox", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            indexButton.Click += (sender, e) => resultTextBox.Text = Disambiguate(paragraphTextBox.Text);
            Controls.Add(resultTextBox);
            Controls.Add(indexButton);
            Controls.Add(paragraphTextBox);
        }

        public void Init(DataStore dataStore, bool showUnusedTerms, bool showHiddenRelationships, bool showFoundAbbreviations, bool showNormalizedParagraph,
            bool indexQueries, bool showOnlyRelevantResultsFromHighlightedSubParagraphs, bool multiLanguage)
        {
            this.dataStore = dataStore;
        }

        private string Disambiguate(string paragraph)
        {
            if (dataStore == null || dataStore.Indexer == null || string.IsNullOrEmpty(paragraph))
            {
                return string.Empty;
            }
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
