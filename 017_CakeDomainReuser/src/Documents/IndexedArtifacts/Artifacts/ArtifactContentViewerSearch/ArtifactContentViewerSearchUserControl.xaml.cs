using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactContentViewerSearch
{
    /// <summary>
    /// Interaction logic for ArtifactContentViewerSearchUserControl.xaml
    /// </summary>
    public partial class ArtifactContentViewerSearchUserControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Caps how many entries are gathered for the grid, since scanning a large hierarchy is
        /// slow; the scan may overshoot by the children of the last node visited.
        /// </summary>
        private const int MaxNumberOfElements = 10000;// scan very slowly for many elements
        #endregion
        #region Constructors
        public ArtifactContentViewerSearchUserControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Null when nothing is selected or the selected row is not an RSHPKEComposite.
        /// </summary>
        public RSHPKEComposite SelectedRshpKeComposite
        {
            get
            {
                RSHPKEComposite rshpKeComposite = null;

                if (contentDataGrid.SelectedItem != null)
                {
                    rshpKeComposite = (contentDataGrid.SelectedItem as RSHPKEComposite);
                }
                return rshpKeComposite;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// only used for selecting the artifact at this point
        /// </summary>
        /// <param name="dataStore">The datastore where the root KE is located.Not used.</param>
        /// <param name="rootRshpKeCompositeNode">The root composite node to display nodes for.</param>
        /// <param name="openInHierarchy">custom function to open the element in hierarchy</param>
        public bool Init(DataStore dataStore, RSHPKEComposite rootRshpKeCompositeNode, string filter, Func<RSHPKEComposite, bool> openInHierarchy)
        {
            // A null root yields false and leaves the view model and the command untouched.
            bool init = (rootRshpKeCompositeNode != null);

            if (init)
            {
                // Depth-first scan, so the first root's branches fill the cap before later
                // siblings are reached.
                viewModel.SetContents(rootRshpKeCompositeNode, false, MaxNumberOfElements);
                viewModel.Filter = filter;
                // Returns false if no open-in-hierarchy callback is given, although the contents
                // and filter are already set by then.
                init = Init_Internal(openInHierarchy);
            }
            return init;
        }

        /// <summary>
        /// only used for selecting the artifact and subArtifact at this point
        /// </summary>
        /// <param name="dataStore">The datastore where the root KE is located.Not used.</param>
        /// <param name="rootRshpKeCompositeNode">The root composite node to display nodes for.</param>
        /// <param name="openInHierarchy">custom function to open the element in hierarchy</param>
        public bool Init(DataStore dataStore, ObservableCollection<RSHPKEComposite> rootRshpKeCompositeNodes, string filter, Func<RSHPKEComposite, bool> openInHierarchy)
        {
            // A null or empty list yields false without touching the view model.
            bool init = (rootRshpKeCompositeNodes?.Count > 0);

            if (init)
            {
                viewModel.SetContents(rootRshpKeCompositeNodes, false, MaxNumberOfElements);
                viewModel.Filter = filter;
                init = Init_Internal(openInHierarchy);
            }
            return init;
        }
        #endregion
        #region Private methods

        private bool Init_Internal(Func<RSHPKEComposite, bool> openInHierarchy)
        {
            bool init = (openInHierarchy != null);
            if (init)
            {



                // The callback reads the selection when the command runs, not when it is created,
                // so it always acts on the current row; it may receive null.
                viewModel.ViewInHierarchy = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) =>
                {
                    openInHierarchy(SelectedRshpKeComposite);
                });
            }
            return init;
        }
        #endregion

    }
}
