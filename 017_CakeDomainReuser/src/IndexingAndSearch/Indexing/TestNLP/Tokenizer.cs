using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Indexer;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The main window's tokenization test: a text split by the data store's indexer into sentences and tokens, one
    /// token a line (its text and, when it is a term, the term's name), a blank line between sentences.
    /// </summary>
    public class Tokenizer : UserControl
    {
        private DataStore dataStore;
        private readonly TextBox textTextBox;
        private readonly TextBox resultTextBox;

        public Tokenizer()
        {
            textTextBox = new TextBox { Name = "textTextBox", Dock = DockStyle.Top, Height = 80, Multiline = true, ScrollBars = ScrollBars.Vertical };
            Button tokenizeButton = new Button { Name = "tokenizeButton", Text = "Tokenize", Dock = DockStyle.Top };
            resultTextBox = new TextBox { Name = "resultTextBox", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            tokenizeButton.Click += (sender, e) => resultTextBox.Text = Tokenize(textTextBox.Text);
            Controls.Add(resultTextBox);
            Controls.Add(tokenizeButton);
            Controls.Add(textTextBox);
        }

        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        private string Tokenize(string text)
        {
            if (dataStore == null || dataStore.Indexer == null || string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            List<List<InputInfo>> sentences = dataStore.Indexer.TokenizeText(text);
            return string.Join(Environment.NewLine + Environment.NewLine, sentences.Select(sentence =>
                string.Join(Environment.NewLine, sentence.Select(token => token.InputTerm != null ? token.InputText + "\t" + token.InputTerm.Name : token.InputText))));
        }
    }
}
