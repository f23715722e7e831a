using Cake.DomainReuser.BLL;
using System;
using System.Windows;
using System.Collections.ObjectModel;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using DevExpress.Xpf.Grid;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactContentViewerSearch
{
    /// <summary>
    /// Interaction logic for ArtifactContentViewerSearchWindow.xaml
    /// </summary>
    public partial class ArtifactContentViewerSearchWindow : Window
    {
        #region Constructors
        public ArtifactContentViewerSearchWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties

        public RSHPKEComposite SelectedRshpKeComposite
        {
            get
            {
                RSHPKEComposite rshpKeComposite = artifactContentViewerSearchUserControl.SelectedRshpKeComposite;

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
        public bool Init(DataStore dataStore, RSHPKEComposite rootRshpKeCompositeNode, string filter, Func<RSHPKEComposite, bool> openInHierarchy)
        {
            // The user control also needs the callback, so a missing callback makes it return
            // false and the window-level setup is skipped.
            bool init = artifactContentViewerSearchUserControl.Init(dataStore, rootRshpKeCompositeNode, filter, openInHierarchy);
            if (init)
            {
                // The window keeps its own command on its own view model; the grid's context menu
                // binds to the user control's model, not to this one.
                init = Init_Internal(openInHierarchy);
            }
            return init;
        }

        /// <summary>
        /// only used for selecting the artifact and subArtifact at this point
        /// </summary>
        /// <param name="dataStore">The datastore where the root KE is located.Not used.</param>
        /// <param name="rootRshpKeCompositeNode">The root composite node to display nodes for.</param>
        public bool Init(DataStore dataStore, ObservableCollection<RSHPKEComposite> rootRshpKeCompositeNode, string filter, Func<RSHPKEComposite, bool> openInHierarchy)
        {
            bool init = artifactContentViewerSearchUserControl.Init(dataStore, rootRshpKeCompositeNode, filter, openInHierarchy);
            if (init)
            {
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



                viewModel.ViewInHierarchy = new Privara.Windows.MVVM.Commands.DelegateCommand<object>((obj) =>
                {
                    // Delegates to the user control's selection, so this may pass null when no row
                    // is selected.
                    openInHierarchy(SelectedRshpKeComposite);
                });
            }
            return init;
        }
        #endregion
    }

    /// <summary>
    /// Holds only the window-level view-in-hierarchy command.
    /// </summary>
    public class ArtifactContentViewerSearchWindowModel : ViewModelBase
    {
        #region ViewInHierachy
        private DelegateCommand<object> viewInHierarchyCommand;
        private const string ViewInHierarchyCommandPropertyName = "ViewInHierarchy";

        public DelegateCommand<object> ViewInHierarchy
        {
            get { return viewInHierarchyCommand; }
            set
            {
                if (viewInHierarchyCommand != value)
                {
                    this.viewInHierarchyCommand = value;
                    OnPropertyChanged(ViewInHierarchyCommandPropertyName);
                }
            }
        }
        #endregion
    }

}
