using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Cake.Engine;
using Cake.Indexer;
using Privara.Windows.MVVM.Commands;
using Cake.DomainReuser.BLL;
using Cake.Utilities;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    /// <summary>
    /// Interaction logic for ArtifactViewerWindow.xaml
    /// </summary>
    public partial class ArtifactViewerWindow : Window, IDisposable
    {
        /// <summary>
        /// Builds an Artifact Viewer Window
        /// </summary>
        public ArtifactViewerWindow()
        {
            // Owner is always null at this point, so the window is attached to the active window
            // when there is one. CenterOwner positioning depends on that owner.
            InitializeComponent();
            Icon = WindowExtension.GetCurrentExeIconForWPF();
            if (this.Owner == null)
            {
                Window mainWindow = WindowExtension.GetActiveWindow();
                if (mainWindow != null)
                {
                    this.Owner = mainWindow;
                }
            }
        }

        /// <summary>
        /// Passes syntax as the list and isReadOnly in the read-only position; the overload this
        /// reaches takes isQuarinor as null, so the viewer uses the side-by-side layout.
        /// </summary>
        public void Init(DataStore datastore, Artifact parentArtifact, Artifact currentArtifact, bool isReadOnly = false, List<SyntaxAnalysis> syntax = null)
        {
            ArtifactViewerWindowViewModel vm = new ArtifactViewerWindowViewModel();
            vm.CloseCommand = new DelegateCommand<object>( (object param) =>
            {
                CancelCommandImplementation(param);
            });
            vm.TitleWindow = ArtifactViewerResources.ARTIFACT_VIEWER_TITLE_WINDOW;
            // The control is already in this window, so its Init attaches the handler that
            // switches back to parentArtifact on close.
            artifactViewer.Init(datastore, parentArtifact, currentArtifact, syntax, isReadOnly);
            this.DataContext = vm;
        }

        /// <summary>
        /// Setting DialogResult closes a window shown with ShowDialog and throws for one opened
        /// with Show. Close is called only when the command parameter is null.
        /// </summary>
        public void CancelCommandImplementation(object obj)
        {
            this.DialogResult = new bool?(false);
            if (obj == null)
            {
                this.Close();
            }
        }

        public void Dispose()
        {
            if (artifactViewer != null)
                artifactViewer.Dispose();
            this.DataContext = null;
        }
    }
}
