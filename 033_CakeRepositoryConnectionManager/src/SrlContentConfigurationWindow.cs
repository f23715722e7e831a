/*
 * A WPF dialog for editing per-artifact-type settings in a DevExpress grid, loaded from an XML
 * file or a ready-made table and written back out as XML. Init must run before the window is
 * shown: it sets the owner, target path and banner, fills the view model and binds the view
 * model's commands to the handlers here. The "All" handlers set one flag on rows of
 * ConfigurationSource and then force a grid rebind, while the "Detail" handlers react to a
 * checkbox on the grid's single SelectedItem and restore the flags that depend on it. Container
 * artifact types get special handling, keeping Indexable and AsArtifact set. Accept writes the
 * rows to the editing path or a temp file and exposes that path through GeneratedFilePath.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Grid;

using Cake.Utilities;
using static Cake.Utilities.SRLConfiguration;

using Core.Enums;
using Core.Logging;

using Window = System.Windows.Window;
using File = System.IO.File;
using Path = System.IO.Path;
using Microsoft.Win32;
using Privara.Windows.MVVM.Commands;

namespace Cake.RepositoryConnectionManager
{
    public partial class SrlContentConfigurationWindow : Window
    {
        /// <summary>
        /// Default extension offered by the export save dialog, and the extension given to the temp
        /// file that Accept writes when no editing path was supplied.
        /// </summary>
        private const string CustomSrlContentConfigurationFileExtension = ".sqacntconfig";

        /// <summary>
        /// Target that Accept overwrites; when it is null or whitespace, Accept writes a new temp
        /// file instead.
        /// </summary>
        private string editingFileFullPath;

        public SrlContentConfigurationWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only by Accept, just before DialogResult becomes true, so callers should read it
        /// after the dialog returns true.
        /// </summary>
        public string GeneratedFilePath { get { return ViewModel.GeneratedFilePath; } }

        /// <summary>
        /// A blank path passes null on, so the view model keeps whatever collection it already
        /// holds; any exception thrown by ReadXml goes straight to the caller.
        /// </summary>
        public void Init(string configurationFileFullPath, string editingFileFullPath, System.Windows.Media.ImageSource bannerImage, System.Windows.Media.ImageSource bannerBackgroundImage, Window owner)
        {
            ArtifactTypeConfigurationDataTable configurationFromFile = null;
            if (!String.IsNullOrWhiteSpace(configurationFileFullPath))
            {
                configurationFromFile = new ArtifactTypeConfigurationDataTable();
                configurationFromFile.ReadXml(configurationFileFullPath);
            }

            Init(configurationFromFile, editingFileFullPath, bannerImage, bannerBackgroundImage, owner);
        }

        /// <summary>
        /// Binds the commands on every call; a null configuration leaves the view model's rows as
        /// they were.
        /// </summary>
        public void Init(ArtifactTypeConfigurationDataTable configuration, string editingFileFullPath, System.Windows.Media.ImageSource bannerImage, System.Windows.Media.ImageSource bannerBackgroundImage, Window owner)
        {
            Owner = owner;
            this.editingFileFullPath = editingFileFullPath;
            banner.BannerImage = bannerImage;
            banner.BannerBackGroundImage = bannerBackgroundImage;
            string applicationTitle = WindowExtension.GetCurrentExeTitle();
            banner.SetAppTitle(applicationTitle);
            if (configuration != null)
            {
                ViewModel.ReloadCollection(configuration);
            }
            // Opens the grid's search panel before the user starts working.
            artifactTypeGrid.ShowSearchPanel();

            // Each pair below pairs a column-wide "All" command, which loops over the rows, with a
            // "Detail" command, which only adjusts the currently selected row.
            ViewModel.IndexableAllChangedCommand = new DelegateCommand<bool>(isChecked => IndexableAllChanged(isChecked));
            ViewModel.DetailIndexableChangedCommand = new DelegateCommand<bool>(isChecked => DetailIndexableChanged(isChecked));

            ViewModel.ArtifactAllChangedCommand = new DelegateCommand<bool>(isChecked => ArtifactAllChanged(isChecked));
            ViewModel.DetailArtifactAllChangedCommand = new DelegateCommand<bool>(isChecked => DetailArtifactAllChanged(isChecked));

            ViewModel.AllQualityUnitChangedCommand = new DelegateCommand<bool>(isChecked => AllQualityUnitChanged(isChecked));
            ViewModel.DetailQualityUnitChangedCommand = new DelegateCommand<bool>(isChecked => DetailQualityUnitChanged(isChecked));

            ViewModel.IsRequirementChangedCommand = new DelegateCommand<bool>(isChecked => IsRequirementChanged(isChecked));
            ViewModel.DetailIsRequirementChangedCommand = new DelegateCommand<bool>(isChecked => DetailIsRequirementChanged(isChecked));

            ViewModel.AllPropertyChangedCommand = new DelegateCommand<bool>(isChecked => AllPropertyChanged(isChecked));
            ViewModel.DetailPropertyChangedCommand = new DelegateCommand<bool>(isChecked => DetailPropertyChanged(isChecked));

            ViewModel.AllRshpChangedCommand = new DelegateCommand<bool>(isChecked => AllRshpChanged(isChecked));
            ViewModel.DetailRshpChangedCommand = new DelegateCommand<bool>(isChecked => DetailRshpChanged(isChecked));

            ViewModel.AllIncludeSubContentAsFlatChangedCommand = new DelegateCommand<bool>(isChecked => AllIncludeSubContentAsFlatChanged(isChecked));
            ViewModel.DetailIncludeSubContentAsFlatChangedCommand = new DelegateCommand<bool>(isChecked => DetailIncludeSubContentAsFlatChanged(isChecked));

            // Accept and Export save the rows through CreateTableFromCollectionOfRows; Cancel is
            // handed this window so that it can act on it.
            ViewModel.OkCommand = new DelegateCommand<object>(_ => Accept());
            ViewModel.CancelCommand = new WindowCancelCommand(this);
            // Select/Unselect All act on the grid's selected rows, not on every row in the
            // collection.
            ViewModel.SelectAllCommand = new DelegateCommand<object>(_ => CheckAll(true));
            ViewModel.UnselectAllCommand = new DelegateCommand<object>(_ => CheckAll(false));
            ViewModel.ExportConfigurationCommand = new DelegateCommand<object>(_ => ExportConfigurations());

            try
            {
                // Hides the quality-unit column when the running application's title equals the
                // Document application name, ignoring case; a failure here is only logged, so the
                // window still opens.
                if (String.Compare(Cake.Utilities.RQSAppExtensions.GetRQSAppName(RQSApp.Document), applicationTitle, true) == 0)
                    qualityUnit.Visible = false;
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Container rows are skipped. Unchecking also clears AsArtifact, QualityUnit and
        /// ParseMetaProperties, because those require indexing; IsTextual, ParseRshps and
        /// IncludeSubContentAsFlat are left as they are.
        /// </summary>
        private void IndexableAllChanged(bool isChecked)
        {
            foreach (var row in ViewModel.ConfigurationSource)
            {
                if (!IsContainerArtifact(row.ArtifactType))
                {
                    row.Indexable = isChecked;
                    if (!isChecked)
                    {
                        row.AsArtifact = false;
                        row.QualityUnit = false;
                        row.ParseMetaProperties = false;
                    }
                }
            }
            RefreshViewInDevExpressGrid();
        }

        /// <summary>
        /// Setting AsArtifact on a non-container row also sets Indexable; clearing it leaves every
        /// other flag unchanged.
        /// </summary>
        private void ArtifactAllChanged(bool isChecked)
        {
            foreach (var row in ViewModel.ConfigurationSource)
            {
                if (!IsContainerArtifact(row.ArtifactType))
                {
                    row.AsArtifact = isChecked;
                    if (isChecked)
                        row.Indexable = true;
                }
            }
            RefreshViewInDevExpressGrid();
        }

        /// <summary>
        /// A quality unit must be an indexed artifact, so checking sets Indexable and AsArtifact
        /// too; unchecking clears only QualityUnit.
        /// </summary>
        private void AllQualityUnitChanged(bool isChecked)
        {
            foreach (var row in ViewModel.ConfigurationSource)
            {
                if (!IsContainerArtifact(row.ArtifactType))
                {
                    row.QualityUnit = isChecked;
                    if (isChecked)
                    {
                        row.Indexable = true;
                        row.AsArtifact = true;
                    }
                }
            }
            RefreshViewInDevExpressGrid();
        }

        private void RefreshViewInDevExpressGrid()
        {
            //If we had an events on the collection item changed event, then this will not be required
            //Since we want to ensure the entire grid get refreshed (which includes the summary at the bottom)
            //we will force refresh by setting the collection to null and loading it
            ObservableCollection<ArtifactTypeConfigurationRow> previousCollection = ViewModel.ConfigurationSource;
            // The current item and a copy of the selection are taken before the rebind so that
            // both can be put back on the grid after the collection is reassigned.
            object currentItem = artifactTypeGrid.CurrentItem;
            ArrayList selectedItems = new ArrayList();
            foreach (var item in artifactTypeGrid.SelectedItems)
                selectedItems.Add(item);

            ViewModel.ConfigurationSource = null;
            ViewModel.ConfigurationSource = previousCollection;
            artifactTypeGrid.SelectedItems = selectedItems;
            artifactTypeGrid.CurrentItem = currentItem;
        }

        /// <summary>
        /// The requirement column is stored in IsTextual; checking it forces Indexable and
        /// AsArtifact on non-container rows.
        /// </summary>
        private void IsRequirementChanged(bool isChecked)
        {
            foreach (var row in ViewModel.ConfigurationSource)
            {
                if (!IsContainerArtifact(row.ArtifactType))
                {
                    row.IsTextual = isChecked;
                    if (isChecked)
                    {
                        row.Indexable = true;
                        row.AsArtifact = true;
                    }
                }

            }
            RefreshViewInDevExpressGrid();

        }

        /// <summary>
        /// Unlike the handlers above, this loop does not skip container rows; checking also marks
        /// each row Indexable and AsArtifact.
        /// </summary>
        private void AllPropertyChanged(bool isChecked)
        {
            foreach (var row in ViewModel.ConfigurationSource)
            {
                row.ParseMetaProperties = isChecked;
                if (isChecked)
                {
                    row.Indexable = true;
                    row.AsArtifact = true;
                }
            }

            RefreshViewInDevExpressGrid();
        }

        /// <summary>
        /// Same pattern for relationship parsing, again applied to container rows as well.
        /// </summary>
        private void AllRshpChanged(bool isChecked)
        {
            foreach (var row in ViewModel.ConfigurationSource)
            {
                row.ParseRshps = isChecked;
                if (isChecked)
                {
                    row.Indexable = true;
                    row.AsArtifact = true;
                }
            }
            RefreshViewInDevExpressGrid();
        }

        /// <summary>
        /// Same pattern for flat sub-content, applied to every row including containers.
        /// </summary>
        private void AllIncludeSubContentAsFlatChanged(bool isChecked)
        {
            foreach (var row in ViewModel.ConfigurationSource)
            {
                row.IncludeSubContentAsFlat = isChecked;
                if (isChecked)
                {
                    row.Indexable = true;
                    row.AsArtifact = true;
                }
            }
            RefreshViewInDevExpressGrid();
        }


        /// <summary>
        /// Reads the row's current flag values, so it relies on the grid having already written the
        /// new Indexable value to the row. It only handles the single SelectedItem, even when
        /// several rows are selected.
        /// </summary>
        private void DetailIndexableChanged(bool isChecked)
        {
            if (isChecked)
            {
                CheckAsArtifactOrQualityUnit();
            }
            else
            {
                if (artifactTypeGrid.SelectedItems?.Count > 0)
                {
                    ArtifactTypeConfigurationRow row = (artifactTypeGrid.SelectedItem as ArtifactTypeConfigurationRow);

                    // Unchecking Indexable on a non-container row clears every flag that depends
                    // on it; on a container row the uncheck is undone by setting Indexable back to
                    // true.
                    if (!IsContainerArtifact(row.ArtifactType))
                    {
                        if (!row.Indexable)
                        {
                            row.AsArtifact = false;
                            row.QualityUnit = false;
                            row.ParseMetaProperties = false;
                            row.IsTextual = false;
                            row.IncludeSubContentAsFlat = false;
                            row.ParseRshps = false;
                        }
                    }
                    else
                        row.Indexable = true;

                    // Refreshes the table so that the dependent columns show the values changed
                    // above.
                    ViewModel.RefreshTable();
                }
            }
        }

        /// <summary>
        /// On a container row, unchecking AsArtifact is undone. On other rows, losing AsArtifact
        /// also clears QualityUnit and IsTextual, which require it.
        /// </summary>
        private void DetailArtifactAllChanged(bool isChecked)
        {
            if (isChecked)
                CheckAsArtifactOrQualityUnit();
            else
            {
                if (artifactTypeGrid.SelectedItems?.Count > 0)
                {
                    ArtifactTypeConfigurationRow row = (artifactTypeGrid.SelectedItem as ArtifactTypeConfigurationRow);

                    if (IsContainerArtifact(row.ArtifactType))
                    {
                        row.Indexable = true;
                        row.AsArtifact = true;
                    }
                    else
                    {
                        if (!row.AsArtifact)
                        {
                            row.QualityUnit = false;
                            row.IsTextual = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A container row keeps QualityUnit and Indexable when QualityUnit is unchecked; for other
        /// rows, unchecking changes nothing else.
        /// </summary>
        private void DetailQualityUnitChanged(bool isChecked)
        {
            if (isChecked)
            {
                CheckAsArtifactOrQualityUnit();
            }
            else
            {
                if (artifactTypeGrid.SelectedItems?.Count > 0)
                {
                    ArtifactTypeConfigurationRow row = (artifactTypeGrid.SelectedItem as ArtifactTypeConfigurationRow);

                    if (IsContainerArtifact(row.ArtifactType))
                    {
                        row.Indexable = true;
                        row.QualityUnit = true;
                    }
                }
            }
        }

        /// <summary>
        /// Unchecking the requirement flag on a container row restores Indexable and AsArtifact;
        /// other rows are left as the user set them.
        /// </summary>
        private void DetailIsRequirementChanged(bool isChecked)
        {
            if (isChecked)
            {
                CheckAsArtifactOrQualityUnit();
            }
            else
            {
                if (artifactTypeGrid.SelectedItems?.Count > 0)
                {
                    ArtifactTypeConfigurationRow row = (artifactTypeGrid.SelectedItem as ArtifactTypeConfigurationRow);

                    if (IsContainerArtifact(row.ArtifactType))
                    {
                        row.Indexable = true;
                        row.AsArtifact = true;
                    }
                }
            }
        }

        /// <summary>
        /// Properties, relationships and flat sub-content share the same check and uncheck paths.
        /// </summary>
        private void DetailPropertyChanged(bool isChecked)
        {
            if (isChecked)
            {
                CheckAsArtifactOrQualityUnit();
            }
            else
            {
                Uncheck_Property_Rshp_SubContent();
            }
        }

        private void DetailRshpChanged(bool isChecked)
        {
            if (isChecked)
            {
                CheckAsArtifactOrQualityUnit();
            }
            else
            {
                Uncheck_Property_Rshp_SubContent();
            }
        }

        private void DetailIncludeSubContentAsFlatChanged(bool isChecked)
        {
            if (isChecked)
            {
                CheckAsArtifactOrQualityUnit();
            }
            else
            {
                Uncheck_Property_Rshp_SubContent();
            }
        }

        /// <summary>
        /// Brings the selected row back into a consistent state after a flag was checked. For a
        /// non-container row with everything false, checking IsTextual gives: any flag set, so
        /// Indexable and AsArtifact become true; IsTextual without ParseMetaProperties, so
        /// ParseMetaProperties becomes true; IsTextual without QualityUnit, so QualityUnit becomes
        /// true.
        /// </summary>
        private void CheckAsArtifactOrQualityUnit()
        {
            if (artifactTypeGrid.SelectedItems != null && artifactTypeGrid.SelectedItems.Count > 0)
            {
                var row = artifactTypeGrid.SelectedItem as ArtifactTypeConfigurationRow;
                if (!IsContainerArtifact(row.ArtifactType))
                {
                    if (row.AsArtifact || row.QualityUnit || row.ParseMetaProperties || row.IsTextual || row.ParseRshps || row.IncludeSubContentAsFlat)
                    {
                        row.Indexable = true;
                        row.AsArtifact = true;
                    }
                    if (row.IsTextual && !row.ParseMetaProperties)
                        row.ParseMetaProperties = true;
                    else if (!row.ParseMetaProperties && row.IsTextual)
                        row.IsTextual = false;
                    if (row.IsTextual && !row.QualityUnit)
                        row.QualityUnit = true;
                }
                else
                {
                    // A container row is always reset to Indexable, AsArtifact and QualityUnit
                    // with IsTextual cleared, whichever flag was just checked.
                    if (!row.Indexable || row.IsTextual || !row.AsArtifact || !row.QualityUnit)
                    {
                        row.IsTextual = false;
                        row.Indexable = true;
                        row.AsArtifact = true;
                        row.QualityUnit = true;
                    }
                }
                ViewModel.RefreshTable();
            }
        }

        /// <summary>
        /// A textual row needs meta-property parsing, so clearing ParseMetaProperties on a
        /// non-container row also clears IsTextual; no table refresh follows.
        /// </summary>
        private void Uncheck_Property_Rshp_SubContent()
        {
            if (artifactTypeGrid.SelectedItems?.Count > 0)
            {
                var row = (artifactTypeGrid.SelectedItem as ArtifactTypeConfigurationRow);
                if (!IsContainerArtifact(row.ArtifactType))
                {
                    if (!row.ParseMetaProperties && row.IsTextual)
                        row.IsTextual = false;
                }
            }
        }

        /// <summary>
        /// With no rows loaded, a warning is shown instead of the dialog. The suggested file name
        /// is "schema". If the view model returns no table, nothing is written.
        /// </summary>
        private void ExportConfigurations()
        {
            if (ViewModel.ConfigurationSource != null)
            {
                Microsoft.Win32.SaveFileDialog dlgSaveFile = new Microsoft.Win32.SaveFileDialog();
                dlgSaveFile.FileName = "schema";
                dlgSaveFile.DefaultExt = CustomSrlContentConfigurationFileExtension;
                dlgSaveFile.Filter = My.Resources.SrlContentConfigurationWindowResources.CUSTOMEXTENSION;
                if (dlgSaveFile.ShowDialog() == true)
                {
                    ViewModel.CreateTableFromCollectionOfRows()?.WriteXml(dlgSaveFile.FileName);
                }
            }
            else
                System.Windows.MessageBox.Show(this, My.Resources.SrlContentConfigurationWindowResources.NOINFO, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Applies to every selected row, unlike the Detail handlers; container rows are skipped so
        /// that their fixed flags stay as they are.
        /// </summary>
        private void CheckAll(bool @checked)
        {
            if (artifactTypeGrid.SelectedItems?.Count > 0)
            {
                foreach (ArtifactTypeConfigurationRow selectedRow in artifactTypeGrid.SelectedItems)
                {
                    if (!IsContainerArtifact(selectedRow.ArtifactType))
                    {
                        selectedRow.AsArtifact = @checked;
                        selectedRow.Indexable = @checked;
                        selectedRow.QualityUnit = @checked;
                        selectedRow.IsTextual = @checked;
                        selectedRow.ParseMetaProperties = @checked;
                        selectedRow.ParseRshps = @checked;
                        selectedRow.IncludeSubContentAsFlat = @checked;
                    }
                }

                RefreshViewInDevExpressGrid();
            }
        }

        /// <summary>
        /// Writes the table and then sets DialogResult to true, which closes the dialog. With no
        /// editing path, GetTempFileName creates a unique name whose extension is then swapped for
        /// the custom one.
        /// </summary>
        private void Accept()
        {
            if (ViewModel.ConfigurationSource != null)
            {
                string file;
                if (!String.IsNullOrWhiteSpace(this.editingFileFullPath))
                    file = this.editingFileFullPath;
                else
                    file = Path.ChangeExtension(Path.GetTempFileName(), CustomSrlContentConfigurationFileExtension);

                // If no table is produced, nothing is written, but the path is still recorded and
                // the dialog still returns true.
                ViewModel.CreateTableFromCollectionOfRows()?.WriteXml(file);
                ViewModel.GeneratedFilePath = file;
                this.DialogResult = true;
            }
            else
                System.Windows.MessageBox.Show(this, My.Resources.SrlContentConfigurationWindowResources.NOINFO, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
    }
}
