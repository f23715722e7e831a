using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing
{
    /// <summary>
    /// The main window's corpus indexing (artifacts tab): text files chosen by the user, each indexed by the data
    /// store's indexer as the index-a-file tester indexes a file and kept as an artifact of the engine (the artifact
    /// grid lists it), one line per file with the number of phrases found (or the error that stopped it).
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
                IndexFiles(openFileDialog.FileNames);
            }
        }

        /// <summary>
        /// Indexes each file against all the indexable patterns into an artifact of its own, saved in the engine.
        /// </summary>
        public void IndexFiles(IEnumerable<string> fileNames)
        {
            dataStore.Indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            List<string> lines = new List<string>();
            foreach (string fileName in fileNames)
            {
                try
                {
                    Artifact artifact = ArtifactsRepository.CreateIndexArtifact(dataStore.Engine, false, fileName);
                    string htmlIndexationResult = null;
                    bool textHasChanges = false;
                    List<AuthoringInfo> results = dataStore.Indexer.IndexTextFile(fileName, artifact.ArtifactType, ref artifact, ref htmlIndexationResult, ref textHasChanges);
                    artifact.Physical_Name = fileName;
                    artifact.Save();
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
