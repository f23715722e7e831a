/*
 * Shows an artifact's current state beside an earlier version picked from a combo box. Init stores
 * the data store and artifact, fills the view model with the artifact's version rows sorted by CT,
 * selects the last one and hooks the parent window's Closing event. Each selection change removes
 * the previously loaded version, loads the chosen one by internal code and CT, and hands it to the
 * second viewer. On close, the loaded version is removed and the engine is switched back to the
 * domain if needed.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer
{
    /// <summary>
    /// Interaction logic for ArtifactVersionViewerUserControl.xaml
    /// </summary>
    public partial class ArtifactVersionViewerUserControl : UserControl
    {
        DataStore _datastore = null;
        Artifact _artifact = null;
        Artifact versionShown = null;
        /// <summary>
        /// Stays true until Init has filled the version list, so selection changes raised before
        /// then load nothing.
        /// </summary>
        bool disabledLoad = true;

        public ArtifactVersionViewerUserControl()
        {
            InitializeComponent();
            GroupboxCombo.Header = ArtifactVersionViewerResources.SelectedVersionToView;
        }

        public void Init(DataStore dataStore, Artifact artifact)
        {
            if (dataStore != null && artifact != null)
            {
                _datastore = dataStore;
                _artifact = artifact;
                GroupBoxMain.Header = string.Format(ArtifactVersionViewerResources.MainGroupBoxFormat, artifact.Name, artifact.InternalCode);
                CurrentGroupBox.Header = string.Format(ArtifactVersionViewerResources.CurrentArtifactHeaderFormat, _artifact.ConsistencyToken);

                // The current artifact's viewer is set up once here; only the version viewer
                // changes with each selection.
                CurrentArtifactViewer.Init(dataStore, null, artifact, null);
                ViewModel.CTAndDateDataSet = artifact.CM_GetLightVersions().OrderBy(row => row.CT).ToList();
                // Cleared before the selection is set, so the assignment below loads the newest
                // version (highest CT, since the list is sorted ascending); with no versions,
                // LastOrDefault gives null and nothing loads.
                disabledLoad = false;
                ComboVersions.SelectedItem = ViewModel.CTAndDateDataSet.LastOrDefault();
               
                // Hooking Closing lets the loaded version be released when the window closes; if
                // no parent window is found, that cleanup never runs.
                System.Windows.Window parentWindow = this.FindParentWindow();
                if (parentWindow != null)
                {
                    parentWindow.Closing += Window_Closing;
                }
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (versionShown != null)
            {
                versionShown.Remove();
                versionShown = null;
            }

            // Switches the engine back only when its hierarchy artifact is no longer the domain
            // artifact.
            if (_datastore != null && _datastore.Engine != null && _datastore.Engine.ArtifactForCalculatingHierarchies != _datastore.Engine.DomainArtifact)
                _datastore.Engine.SCM_SwitchSCMToDomain();
        }

        private void ComboVersions_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Wait;
                if (ComboVersions.SelectedItem != null && !disabledLoad)
                {
                    CTAndVersionDateDataSet.CTAndVersionDateRow row = null;
                    // The selected item may arrive wrapped in a DataRowView or as the typed row
                    // itself; any other type leaves row null, so nothing loads.
                    if (typeof(DataRowView).IsAssignableFrom(ComboVersions.SelectedItem.GetType()))
                        row = (ComboVersions.SelectedItem as DataRowView).Row as CTAndVersionDateDataSet.CTAndVersionDateRow;
                    else if (typeof(CTAndVersionDateDataSet.CTAndVersionDateRow).IsAssignableFrom(ComboVersions.SelectedItem.GetType()))
                        row = ComboVersions.SelectedItem as CTAndVersionDateDataSet.CTAndVersionDateRow;
                    if (row != null)
                    {
                        // Removing the previous version first means at most one loaded version is
                        // held at a time.
                        if (versionShown != null)
                        {
                            versionShown.Remove();
                            versionShown = null;
                        }

                        VersionGroupBox.Header = string.Format(ArtifactVersionViewerResources.VersionSelectedHeaderFormat, row.CT, string.Format(ArtifactVersionViewerResources.DateTimeFormat, row.VersionDate));
                        IDisposable dP = null;
                        try
                        {
                            this.Cursor = Cursors.Wait;
                            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                            // Dispatcher processing stays suspended while the version loads and
                            // the viewer initialises; disposing the returned handle in finally
                            // resumes it.
                            dP = this.Dispatcher.DisableProcessing();

                            // Loads by internal code and CT, then picks the entry matching both;
                            // if the load returns null or nothing matches, versionShown is null
                            // and the viewer is given null.
                            versionShown = Artifact.Load_CM_ArtifactWithoutSubartifactsContent(_datastore.Engine, _artifact.InternalCode, row.CT, true)?.Values.FirstOrDefault(art => art.InternalCode == _artifact.InternalCode && art.ConsistencyToken == row.CT);
                            VersionArtifactViewer.Init(_datastore, null, versionShown, null, true);
                            VersionArtifactViewer.Load_Window();
                        }

                        finally
                        {
                            dP.Dispose();
                            Mouse.OverrideCursor = null;
                            this.Cursor = null;
                        }
                    }
                }
            }
            finally
            {
                // Resets the cursor even when the selection was ignored.
                this.Cursor = null;
            }
        }
    }

    /// <summary>
    /// Holds the version rows the combo box selects from; setting the list raises a change
    /// notification so bindings refresh.
    /// </summary>
    public class ArtifactVersionViewerUserControlViewModel : Privara.Windows.MVVM.ViewModels.ViewModelBase
    {
        private const string CTAndDateDataSetPropertyName = "CTAndDateDataSet";

        private List<CTAndVersionDateDataSet.CTAndVersionDateRow> _CTAndDateDataSet;

        public List<CTAndVersionDateDataSet.CTAndVersionDateRow> CTAndDateDataSet
        {
            get
            {
                return _CTAndDateDataSet;
            }
            set
            {
                _CTAndDateDataSet = value;
                OnPropertyChanged(CTAndDateDataSetPropertyName);
            }
        }
    }
}
