using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing
{
    /// <summary>
    /// The main window's corpus indexing (artifacts tab): text files chosen by the user, each indexed by the data
    /// store's indexer, one line per file with the number of phrases found (or the error that stopped it).
    /// </summary>
    public class IndexCorpus : UserControl
    {
        private DataStore dataStore;
        private readonly TextBox resultTextBox;

        public IndexCorpus()
        {
            Button indexFilesButton = new Button { Name = "indexFilesButton", Text = "Index files...", Dock = DockStyle.Top };
            resultTextBox = new TextBox { Name = "resultTextBox", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            indexFilesButton.Click += IndexFilesButton_Click;
            Controls.Add(resultTextBox);
            Controls.Add(indexFilesButton);
        }

        /// <summary>
        /// The data store whose indexer indexes the files; the flags say which annotations the caller asks for.
        /// </summary>
        public void Init(DataStore dataStore, bool assetAnnotation, bool domainConceptsAnnotation, bool internalAnnotation, bool nlpParserAnnotation,
            bool lifeCicleAnnotation, bool topologicAnnotation, bool onlyRelations)
        {
            this.dataStore = dataStore;
        }

        private void IndexFilesButton_Click(object sender, EventArgs e)
        {
            if (dataStore == null || dataStore.Indexer == null)
            {
                return;
            }
            using (OpenFileDialog openFileDialog = new OpenFileDialog { Multiselect = true, Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*" })
            {
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                List<string> lines = new List<string>();
                foreach (string fileName in openFileDialog.FileNames)
                {
                    try
                    {
                        List<AuthoringInfo> results = dataStore.Indexer.IndexText(File.ReadAllText(fileName), null);
                        lines.Add(fileName + "\t" + results.Count);
                    }
                    catch (Exception ex)
                    {
                        Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                        lines.Add(fileName + "\t" + ex.Message);
                    }
                }
                resultTextBox.Text = string.Join(Environment.NewLine, lines);
            }
        }
    }
}
