using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The main window's normalization test: each word of a text with the terms the data store's indexer normalizes
    /// it to, one word a line.
    /// </summary>
    public class Normalizer : UserControl
    {
        private DataStore dataStore;
        private readonly TextBox textTextBox;
        private readonly TextBox resultTextBox;

        public Normalizer()
        {
            textTextBox = new TextBox { Name = "textTextBox", Dock = DockStyle.Top, Height = 80, Multiline = true, ScrollBars = ScrollBars.Vertical };
            Button normalizeButton = new Button { Name = "normalizeButton", Text = "Normalize", Dock = DockStyle.Top };
            resultTextBox = new TextBox { Name = "resultTextBox", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            normalizeButton.Click += (sender, e) => resultTextBox.Text = Normalize(textTextBox.Text);
            Controls.Add(resultTextBox);
            Controls.Add(normalizeButton);
            Controls.Add(textTextBox);
        }

        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
        }

        private string Normalize(string text)
        {
            if (dataStore == null || dataStore.Indexer == null || string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            string[] words = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return string.Join(Environment.NewLine, words.Select(word =>
                word + "\t" + string.Join(" | ", dataStore.Indexer.NormalizeWord(word).Select(term => term.Name))));
        }
    }
}
