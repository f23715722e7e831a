using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// A main window's test of the data store's indexer: a text box, the button running the test, and the test's
    /// result below (empty while there is no indexer or no text).
    /// </summary>
    public abstract class IndexerTestUserControl : UserControl
    {
        protected DataStore dataStore;
        private readonly TextBox textTextBox;
        private readonly TextBox resultTextBox;

        /// <param name="buttonName">The test button's name.</param>
        /// <param name="buttonText">The test button's text.</param>
        /// <param name="textBoxName">The text box's name.</param>
        protected IndexerTestUserControl(string buttonName, string buttonText, string textBoxName = "textTextBox")
        {
            textTextBox = new TextBox { Name = textBoxName, Dock = DockStyle.Top, Height = 80, Multiline = true, ScrollBars = ScrollBars.Vertical };
            Button testButton = new Button { Name = buttonName, Text = buttonText, Dock = DockStyle.Top };
            resultTextBox = new TextBox { Name = "resultTextBox", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            testButton.Click += (sender, e) => resultTextBox.Text = dataStore == null || dataStore.Indexer == null || string.IsNullOrEmpty(textTextBox.Text)
                ? string.Empty
                : Test(textTextBox.Text);
            Controls.Add(resultTextBox);
            Controls.Add(testButton);
            Controls.Add(textTextBox);
        }

        /// <summary>
        /// The result of the test of the text given (not empty) by the data store's indexer (there is one).
        /// </summary>
        protected abstract string Test(string text);
    }
}
