using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.InverseIndexer.PL.TermTransformations.Add_Edit_TermTransformation.Add_Edit_Window;
using Cake.Engine;
using Cake.Engine.Enums;
using Core.Enums;

namespace Cake.DomainReuser.InverseIndexer.PL.TermTransformations.GridControlTT
{
    /// <summary>
    /// The term transformations (the main window's inverse indexer tab): the engine's live artifacts of the terms
    /// generation and translation type, each opened in the term transformation editor on a double click.
    /// </summary>
    public class TermTransformationUserControl : UserControl
    {
        private readonly ListView termTransformationsListView;
        private DataStore dataStore;
        private string title;
        private RQSApp app;

        public TermTransformationUserControl()
        {
            GridView gridView = new GridView();
            gridView.Columns.Add(new GridViewColumn { Header = "Term transformation", DisplayMemberBinding = new Binding("Name") });
            termTransformationsListView = new ListView { Name = "termTransformationsListView", View = gridView };
            termTransformationsListView.MouseDoubleClick += (sender, e) => EditSelected();
            Content = termTransformationsListView;
        }

        public bool Init(DataStore dataStore, CAKEEngine sourceEngine, string title, RQSApp app)
        {
            this.dataStore = dataStore;
            this.title = title;
            this.app = app;
            RefreshTermTransformationImplementation(null);
            return dataStore != null;
        }

        /// <summary>
        /// Lists the term transformations again (those added or changed since too).
        /// </summary>
        public void RefreshTermTransformationImplementation(object sender)
        {
            List<Artifact> termTransformations = new List<Artifact>();
            ArtifactType type = dataStore != null ? dataStore.Engine.TermsGenerationAndTranslationArtifactType : null;
            if (type != null)
            {
                dataStore.Engine.LoadArtifacts(type, false, false);
                termTransformations = type.Artifacts().Where(artifact => artifact.State != CAKEElementState.Deleted).OrderBy(artifact => artifact.Name).ToList();
            }
            termTransformationsListView.ItemsSource = termTransformations;
        }

        private void EditSelected()
        {
            Artifact termTransformation = termTransformationsListView.SelectedItem as Artifact;
            if (termTransformation == null)
            {
                return;
            }
            AddEditTermTransformationWindow window = new AddEditTermTransformationWindow { Owner = Window.GetWindow(this) };
            window.Init(dataStore, ref termTransformation, title, app, false);
            window.ShowDialog();
            RefreshTermTransformationImplementation(null);
        }
    }
}
