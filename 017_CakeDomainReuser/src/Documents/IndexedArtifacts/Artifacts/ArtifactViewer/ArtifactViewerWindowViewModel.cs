/*
 * Carries the title and close command that an artifact viewer window binds to;
 * ArtifactViewerWindow.Init fills in both.
 */
using Cake.Indexer;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    /// <summary>
    /// CloseCommand is a plain auto-property that raises no PropertyChanged, so it has to be
    /// assigned before the view model becomes a DataContext, as the window's Init does.
    /// </summary>
    public class ArtifactViewerWindowViewModel : ViewModelBase
    {
        #region Properties

        #region Artifact Viewer Window Title
        //------------------------------------------------------------------------------------

        private const string TitleWindowName = "TitleWindow";
        private string _titleWindow;
        public string TitleWindow
        {
            get
            {
                return _titleWindow;
            }
            set
            {
                // No equality check, so every set raises PropertyChanged for the title.
                this._titleWindow = value;
                OnPropertyChanged(ArtifactViewerWindowViewModel.TitleWindowName);
            }
        }

        //------------------------------------------------------------------------------------
        #endregion Artifact Viewer Window Title

        #region Artifact Viewer Window Commands

        public CommandBase CloseCommand { get; set; }
        #endregion
        #endregion

        #region Custom Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ArtifactViewerWindowViewModel" /> class.
        /// </summary>
        public ArtifactViewerWindowViewModel()
        {
        }
        #endregion
    }
}
