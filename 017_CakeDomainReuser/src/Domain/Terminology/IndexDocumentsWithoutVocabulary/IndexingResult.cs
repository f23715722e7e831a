/*
 * Lists the documents held by the data store's engine in a read-only grid of name and URI, with
 * the distinct folders of their URIs in a list box above it. Init runs the base initialisation and
 * then refreshes both lists. Each refresh reads the engine's artifacts again through Documents, so
 * calling InitArtifact or InitDirectory later shows the current state. Without a data store both
 * lists come out empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.Terminology.IndexDocumentsWithoutVocabulary
{
    /// <summary>
    /// The results of indexing documents without a vocabulary: the documents (artifacts) the engine holds, and the
    /// folders they were read from (their URIs' folders).
    /// </summary>
    public class IndexingResult : KnowledgeManagerBaseUserControl
    {
        private readonly DataGridView artifactsGrid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        private readonly ListBox directoriesListBox = new ListBox { Dock = DockStyle.Top, Height = 80 };

        public IndexingResult()
        {
            artifactsGrid.Columns.Add("Name", "Document");
            artifactsGrid.Columns.Add("Uri", "Uri");
            // The grid is added before the list box because WinForms docks the later-added control
            // first, so the list box takes the top 80 pixels and the grid fills the rest.
            Controls.Add(artifactsGrid);
            Controls.Add(directoriesListBox);
        }

        /// <summary>
        /// This hides the base Init rather than overriding it, so only a call made through an
        /// IndexingResult reference refreshes the lists. The lists are filled whatever base.Init
        /// returns, and that result is passed back unchanged.
        /// </summary>
        public new bool Init(DataStore dataStore)
        {
            bool result = base.Init(dataStore);
            InitArtifact();
            InitDirectory();
            return result;
        }

        /// <summary>
        /// Lists the engine's documents again.
        /// </summary>
        public void InitArtifact()
        {
            artifactsGrid.Rows.Clear();
            foreach (Artifact artifact in Documents())
            {
                // The values go in column order, so they must match the Name and Uri columns added
                // in the constructor.
                artifactsGrid.Rows.Add(artifact.Name, artifact.Uri);
            }
        }

        /// <summary>
        /// Lists again the folders the documents were read from.
        /// </summary>
        public void InitDirectory()
        {
            directoriesListBox.Items.Clear();
            // Folders that differ only in case give one entry, and the first spelling seen is
            // kept. For example, C:\Docs\a.txt and c:\docs\b.txt both list as C:\Docs. A bare file
            // name gives an empty folder and a root such as C:\ gives null, and both are dropped.
            foreach (string directory in Documents().Select(artifact => Folder(artifact.Uri)).Where(folder => !string.IsNullOrEmpty(folder))
                .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(folder => folder))
            {
                directoriesListBox.Items.Add(directory);
            }
        }

        private System.Collections.Generic.IEnumerable<Artifact> Documents()
        {
            // Documents in the Deleted or REMOVED state are skipped in both lists.
            return dataStore != null
                ? dataStore.Engine.Artifacts.Values.Where(artifact => artifact.State != CAKEElementState.Deleted && artifact.State != CAKEElementState.REMOVED)
                : Enumerable.Empty<Artifact>();
        }

        private static string Folder(string uri)
        {
            try
            {
                // If the URI has characters that Path rejects, GetDirectoryName throws
                // ArgumentException. Such a document then has no folder and is left out of the
                // list.
                return string.IsNullOrWhiteSpace(uri) ? null : Path.GetDirectoryName(uri);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
