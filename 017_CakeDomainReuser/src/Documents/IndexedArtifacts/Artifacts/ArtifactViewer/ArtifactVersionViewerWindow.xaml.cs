/*
 * Hosts the version viewer control in a window. Init passes the data store and artifact to the
 * control, then sets the title from the artifact's name and internal code and the icon from the
 * running executable. If either argument is null, nothing is initialised.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using System.Windows;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    /// <summary>
    /// Interaction logic for ArtifactVersionViewerWindow.xaml
    /// </summary>
    public partial class ArtifactVersionViewerWindow : Window
    {
        public ArtifactVersionViewerWindow()
        {
            InitializeComponent();
        }

        public void Init(DataStore dataStore, Artifact artifact)
        {
            if (dataStore != null && artifact != null)
            {
                Usercontrol.Init(dataStore, artifact);
                Title = string.Format(ArtifactVersionViewerResources.WindowTitleFormat, artifact.Name, artifact.InternalCode);
                this.Icon = WindowExtension.GetCurrentExeIconForWPF();
            }
        }
    }
}
