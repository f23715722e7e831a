/*
 * Runs IndexFileForm modally over document files through the private Index helper, then checks the
 * engine's term frequencies. Index builds a DataStore with an Indexer over the engine, calls Init
 * with the files wrapped as Document objects, and returns the dialog's result. That result is OK
 * when indexing succeeds and Cancel when a file can't be read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.Terminology.IndexDocumentsWithoutVocabulary;
using Cake.Engine;
using Cake.Indexer;
using TBS.IndexingOutput.DAL.Implementation;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// Documents indexed without a vocabulary (the indexing dialog AddDocuments opens): the words of the documents become
    /// the terms' frequencies, earlier frequencies dropped; a word no term has becomes an unclassified noun; a document
    /// that can't be read fails the indexing and leaves the frequencies as they were.
    /// </summary>
    public class DocumentsIndexingTests
    {
        [Fact]
        public void WordsOfTheDocumentsBecomeTheTermsFrequencies()
        {
            SessionEngine engine = new SessionEngine();
            Term_Tag component = engine.AddTerm_Tag("Component", engine.NounType, 101);
            Term pump = engine.AddTerm("pump", component);
            Term fuse = engine.AddTerm("fuse", component);
            // A nonzero TF on a term that no document contains shows that indexing resets earlier
            // frequencies to 0.
            fuse.TF = 7;
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // pump appears twice in a.txt, once capitalized, and not in b.txt. TF 2 counts both
            // occurrences, and DF_Double 0.5 is one document out of two.
            File.WriteAllText(Path.Combine(folder, "a.txt"), "The pump stops. A Pump starts.");
            File.WriteAllText(Path.Combine(folder, "b.txt"), "The valve opens.");

            Assert.Equal(DialogResult.OK, Index(engine, Path.Combine(folder, "a.txt"), Path.Combine(folder, "b.txt")));
            Assert.Equal(2, pump.TF);
            Assert.Equal(0.5, pump.DF_Double);
            Assert.Equal(0, fuse.TF);
            Term valve = engine.Term("valve", false, false).Values.Single();
            Assert.Same(engine.Unclassified_NounType, valve.Kind);
            // The word "the" occurs in both documents, so its DF_Double is 2/2 = 1.0. This also
            // shows that a word with no term becomes a term.
            Assert.Equal(1.0, engine.Term("the", false, false).Values.Single().DF_Double);
        }

        [Fact]
        public void DocumentThatCannotBeReadFailsAndKeepsTheFrequencies()
        {
            SessionEngine engine = new SessionEngine();
            Term pump = engine.AddTerm("pump", engine.NounType);
            pump.TF = 3;
            // A GUID file name in the temp folder, which the test never creates, so the file can't
            // be read.
            Assert.Equal(DialogResult.Cancel, Index(engine, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt")));
            Assert.Equal(3, pump.TF);
        }

        private static DialogResult Index(SessionEngine engine, params string[] files)
        {
            DataStore dataStore = new DataStore(engine, null, new Indexer(engine, new IndexerConfiguration(engine)), null, DateTime.Now);
            using (IndexFileForm form = new IndexFileForm())
            {
                form.Init(dataStore, files.Select(file => new Document(file)).ToList(), null);
                // ShowDialog blocks until the form closes itself, so its result carries the
                // outcome of the indexing.
                return form.ShowDialog();
            }
        }
    }
}
