// 017's indexing dialog that the documents-without-vocabulary screen (AddDocuments) opens on the checked documents
// (Init with the documents; the dialog result: OK when indexed, Abort when the user cancelled, anything else a failure).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using TBS.IndexingOutput.DAL.Implementation;

namespace Cake.DomainReuser.Domain.Terminology.IndexDocumentsWithoutVocabulary
{
    public partial class IndexFileForm : KnowledgeManagerBaseForm
    {
        private List<Document> documents;
        private bool cancelled;

        public IndexFileForm()
        {
            InitializeComponent();
        }

        public bool Init(DataStore dataStore, List<Document> documents, IWin32Window owner)
        {
            bool result = base.Init(dataStore);
            this.documents = documents;
            progressBar.Maximum = documents.Count;
            return result;
        }

        private void IndexFileForm_Shown(object sender, EventArgs e)
        {
            BeginInvoke(new Action(IndexDocuments));
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            cancelled = true;
        }

        /// <summary>
        /// Tokenizes each document with the data store's indexer and counts its words: how often each occurs in all the
        /// documents and in how many documents. Only when every document is read are the terms' frequencies replaced (the
        /// earlier ones dropped): TF the occurrences, DF the share of documents per million, TFxDF their product, the base
        /// corpus the number of documents. A word that no term of the working language has becomes an unclassified noun.
        /// </summary>
        private void IndexDocuments()
        {
            try
            {
                var occurrences = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
                var documentsWithWord = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
                for (int i = 0; i < documents.Count; i++)
                {
                    statusLabel.Text = string.Format("{0} / {1}: {2}", i + 1, documents.Count, Path.GetFileName(documents[i].Path));
                    Application.DoEvents();
                    if (cancelled)
                    {
                        DialogResult = DialogResult.Abort;
                        return;
                    }
                    var words = dataStore.Indexer.TokenizeText(File.ReadAllText(documents[i].Path))
                        .SelectMany(sentence => sentence).Select(token => token.InputText).Where(text => text != null && text.Any(char.IsLetter));
                    var seen = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
                    foreach (string word in words)
                    {
                        occurrences[word] = occurrences.TryGetValue(word, out int count) ? count + 1 : 1;
                        if (seen.Add(word))
                        {
                            documentsWithWord[word] = documentsWithWord.TryGetValue(word, out int docs) ? docs + 1 : 1;
                        }
                    }
                    progressBar.Value = i + 1;
                }

                foreach (Term term in engine.Terms.Values)
                {
                    term.TF = 0;
                    term.DF = 0;
                    term.TFxDF = 0;
                }
                foreach (var word in occurrences)
                {
                    Term term = engine.Term(word.Key, false, false).Values.FirstOrDefault() ?? engine.AddTerm(word.Key, engine.Unclassified_NounType);
                    term.App_BaseCorpus = documents.Count;
                    term.TF = word.Value;
                    term.DF = documentsWithWord[word.Key] * 1000000L / documents.Count;
                    term.TFxDF = term.TF * term.DF_Double;
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
