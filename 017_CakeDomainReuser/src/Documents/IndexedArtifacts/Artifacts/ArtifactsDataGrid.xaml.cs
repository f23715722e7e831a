/*
 * Shows the artifacts of a data store in a DevExpress grid and turns the view model's commands
 * into actions on the selected rows. Init stores the DataStore on the view model, fills the grid's
 * table, binds each command to a private method and only then sets the DataContext. Most actions
 * go through one of the two GetArtifactBySeletecRows overloads. These turn selected rows into
 * engine Artifact objects and may load their content on demand. The action then opens a modal
 * window or calls the data store, and afterwards RefreshArtifacts reloads the table. The row
 * handle saved when the selection changes is used to select a row again after each reload.
 */
extern alias docgen;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Indexer.PatternsTree;
using Cake.Utilities;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.Patterns.MetaProperties.MetaPropertiesAttributeValue.MetasGrid;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Ascend.Windows.Forms;
using docgen::Document.Generation.Processor.DocumentationManagement.GUI;
using Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts.ArtifactViewer;
using ArtifactsData = Cake.DomainReuser.BLL.ArtifactDataSet.ArtifactsDataTable;
using static Cake.DomainReuser.BLL.ArtifactDataSet;
using Privara.Windows.MVVM.Commands;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    /// <summary>
    /// Interaction logic for ArtifactsDataGrid.xaml
    /// </summary>
    public partial class ArtifactsDataGrid : UserControl
    {
       
        /// <summary>
        /// Flag to determine if the artifact content is loaded when the selection changes.
        /// </summary>
        private bool loadArtifactContentWhenSelectionChanges;

        /// <summary>
        /// The count of artifacts displayed in the data grid.
        /// </summary>
        private int artifactCount;
        
        /// <summary>
        /// Últimó item seleccionado para coger la seleccion la ultima vez que se hizo el scroll
        /// </summary>
        private int lastItemSelected;

        /// <summary>
        /// Access to individual artifacts
        /// </summary>
        private ArtifactsData ArtifactsDataTable
        {
            // Reads and writes go straight to the view model's ArtifactResultsDataTable, so the
            // control keeps no copy of the table and needs ViewModel to exist before any load.
            get
            {
                return this.ViewModel.ArtifactResultsDataTable;
            }
            set
            {
                this.ViewModel.ArtifactResultsDataTable = value;    
            }
        }
        private const string ASCConst = " ASC";
     

        
        /// <summary>
        /// Constructor for Baseline Artifact data grid control.
        /// </summary>
        public ArtifactsDataGrid()
        {
            // Builds the named elements from the markup; the commands and the data store are not
            // available until Init is called.
            this.InitializeComponent();
        }

      

        /// <summary>
        /// Inicializa la pantalla
        /// </summary>
        /// <param name="_datastore"></param>
        public bool Init(DataStore _datastore, bool loadArtifactContentWhenSelectionChanges)
        {
            bool bResult=false;
            // The store must be set before loading, because GetDataGridResults reads
            // ViewModel.DataStore.Artifact to fill the table.
            this.ViewModel.DataStore = _datastore;

            // Read by GetArtifactBySeletecRows; when false, an unloaded artifact already known to
            // the engine is returned without loading its content, and only artifacts the engine
            // cannot find are loaded.
            this.loadArtifactContentWhenSelectionChanges = loadArtifactContentWhenSelectionChanges;

            //Carga los datos del Apptype y de los artefactos en el grid
            this.LoadArtifactsDataGridView();

            // Each command ignores its parameter and works on the grid's current selection
            // instead.
            this.ViewModel.ViewArtifactDetailCommand = new DelegateCommand<object>(param => this.ViewArtifactDetailCommandFunction());
            this.ViewModel.DeleteArtifactCommand = new DelegateCommand<object>(param => this.DeleteArtifactCommandFunction());
            this.ViewModel.MouseDoubleClickCommand = new DelegateCommand<object>(param => this.MouseDoubleClickCommandFunction());
            this.ViewModel.SelectAllRowsCommand = new DelegateCommand<object>(param => this.SelectAllRowsCommandFunction());
            this.ViewModel.UnselectAllRowsCommand = new DelegateCommand<object>(param => this.UnselectAllRowsCommandFunction());
            this.ViewModel.InvertSelectionCommand = new DelegateCommand<object>(param => this.InvertSelectionCommandFunction());
            this.ViewModel.CopyToClipboardCommand = new DelegateCommand<object>(param => this.CopyToClipboardCommandFunction());
            // Export goes straight to the grid with a null argument, with no wrapper method of its
            // own.
            this.ViewModel.ExportToExcelCommand = new DelegateCommand<object>(param => this.ArtifactsGrid.ExportXLS(null));
            this.ViewModel.RefreshCommand = new DelegateCommand<object>(param => this.RefreshCommandFunction());
            this.ViewModel.SearchCommand = new DelegateCommand<object>(param => this.SearchControlFocusFunction());
            // Runs on every selection change and only records a row handle for the next reload; it
            // does not load artifact content.
            this.ViewModel.SelectionChanged = new DelegateCommand<object>(param => this.SetOfArtifactsGrid_SelectionChanged());


            //template
            this.ViewModel.ExecuteTemplateGenerationCommand = new DelegateCommand<object>(param => this.ExecuteTemplateGeneration());
            // The two template commands open modal windows and log any exception instead of
            // letting it reach the command.
            this.ViewModel.ManageTemplateGenerationCommand = new DelegateCommand<object>(param => this.ManageTemplateGeneration());

            //versions
            this.ViewModel.ViewArtifactVersions = new DelegateCommand<object>(param => this.ViewArtifactVersionHistory());
            // Both version commands work on the single artifact returned by the single-selection
            // overload.
            this.ViewModel.CreateNewArtifactversion = new DelegateCommand<object>(param => this.CreateArtifactVersion());

            // The DataContext is assigned after every command is in place, so bindings evaluated
            // at this point already find them.
            this.DataContext = this.ViewModel;
            
            return bResult;
        }


        public delegate bool ArtifactChangesEventHandler(Artifact artifactChanged);


        #region Events and Functions for viewmodel
        /// <summary>
        /// Libera la memoria que ocupa
        /// </summary>
        private void Dispose_Internal()
        {
            // Artifacts are unloaded while the store is still reachable; after the reference is
            // cleared, any method that touches ViewModel.DataStore fails until Init supplies a new
            // store.
            this.ViewModel.DataStore.UnloadAllLoadedArtifacts();
            this.ViewModel.DataStore = null;
        }

        /// <summary>
        /// Muestra el panel de búsqueda si el search control no existe o no es visible
        /// </summary>
        private void SearchControlFocusFunction ()
        {
            //Miramos si hay search control y, si lo hay, si es visible
            if(this.BaselinesTableView.SearchControl != null && this.BaselinesTableView.SearchControl.IsVisible)
            {
                //Already visible
            }
            else
            {
                // Opening the panel only when no visible search control exists keeps a repeated
                // search command from reopening a panel that is already shown.
                this.ArtifactsGrid.ShowSearchPanel();
            }
        }

        private void SelectAllRowsCommandFunction()
        {
            this.ArtifactsGrid.SelectAll();
        }

        private void UnselectAllRowsCommandFunction()
        {
            this.ArtifactsGrid.UnselectAll();
            // Clearing CurrentItem as well leaves no focused row behind the emptied selection.
            this.ArtifactsGrid.CurrentItem = null;
        }

        private void CopyToClipboardCommandFunction()
        {
            this.ArtifactsGrid.CopySelectedItemsToClipboard();
        }

        private void InvertSelectionCommandFunction()
        {
            // The null-conditional call does nothing if the grid has not been created.
            this.ArtifactsGrid?.InvertSelection();
        }

        private void RefreshCommandFunction()
        {
            this.RefreshArtifacts();
        }
        
        private void MouseDoubleClickCommandFunction()
        {
            // Double-click and the view-detail command follow the same path, so both open the same
            // window for the same row.
            this.ViewArtifactDetail();
        }

        private void ViewArtifactDetailCommandFunction()
        {
            this.ViewArtifactDetail();
        }

        private void DeleteArtifactCommandFunction()
        {
            this.DeleteArtifacts();
        }

        private void SetOfArtifactsGrid_SelectionChanged()
        {
            // These are grid row handles, not artifact Ids, and they depend on the grid's current
            // row order.
            int[] rows = this.ArtifactsGrid.GetSelectedRowHandles();
            
            // The first selected row handle is stored so that a refresh can reselect it.
            if (rows != null && rows.Count() > 0)
            {
                // With handles 4 and 7 selected, 4 is stored; when the selection becomes empty the
                // field keeps its last value instead of resetting.
                this.lastItemSelected = rows.FirstOrDefault();
            }
        }

        private void ExecuteTemplateGeneration ()
        {
            ExecuteWordReportTemplate tempWindow = null;
            try
            {
                tempWindow = new ExecuteWordReportTemplate();

                List<ArtifactsRow> ArtifactRows = null;
                List<Artifact> artifacts = null;
                List<int> artifactCodes = null;
                // When nothing is selected, all three lists stay null, and the template window is
                // given a null list.
                this.GetArtifactBySeletecRows(ref artifacts, ref artifactCodes, ref ArtifactRows);

                tempWindow.Init(artifacts);
                tempWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any exception from building the window, resolving the selection or showing the
                // dialog is logged here and not shown to the user.
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                tempWindow = null;
            }
        }

        private void ManageTemplateGeneration()
        {
            ConfigurationWordReportElementWindow tMgr = null;
            try
            {
                tMgr = new ConfigurationWordReportElementWindow();
                tMgr.Init();
                tMgr.ShowDialog();
            }
            catch (Exception ex)
            {
                // As with template execution, failures are only logged.
                LogV15.GetInstance().WriteException(ex);
            }
            finally
            {
                tMgr = null;
            }
        }

        #endregion Events and Functions for viewmodel

        #region Methods (4)    

        /// <summary>
        /// Loads all of the artifacts.
        /// </summary>
        public void LoadArtifactsDataGridView()
        {
            // Null type and subdomain are passed as the filters for this parameterless reload.
            this.LoadArtifactsDataGridView(null, null);
            

            // The stored handle is restored by position: if the reload changes row order, handle 3
            // now points at whatever row sits third. Before any selection change the field is 0,
            // so the first row is selected.
            this.ArtifactsGrid.View.ScrollIntoView(this.lastItemSelected);
            this.ArtifactsGrid.SelectedItem = this.ArtifactsGrid.GetRow(this.lastItemSelected); 
            // Setting CurrentItem as well as SelectedItem focuses the restored row, which is the
            // row the single-selection overload later reads.
            this.ArtifactsGrid.CurrentItem = this.ArtifactsGrid.GetRow(this.lastItemSelected);
        }

        /// <summary>
        /// Loads all of the artifacts of the specified artifact type and subdomain.
        /// </summary>
        /// <param name="artifactType">The artifact type whose artifacts are to be loaded.</param>
        /// <param name="subDomain">The subdomain whose artifacts are to be loaded.</param>
        private void LoadArtifactsDataGridView(ArtifactType artifactType, SubDomain subDomain)
        {
            this.GetDataGridResults(artifactType, subDomain);
            // The count is taken right after the table is replaced, so it matches the rows just
            // loaded.
            this.artifactCount = this.ArtifactsDataTable.Rows.Count;
            
           
        }

        /// <summary>
        /// Retrieves the results to display in the data grid.
        /// </summary>
        /// <param name="artifactType">The artifact type to display in the data grid.</param>
        protected virtual void GetDataGridResults(ArtifactType artifactType, SubDomain subDomain)
        {
            // Virtual so a derived grid can change where its rows come from; the result replaces
            // the view model's table rather than merging into it.
            this.ArtifactsDataTable = this.ViewModel.DataStore.Artifact.GetArtifactsForDataGridView(artifactType, subDomain);
        }
        
        /// <summary>
        /// Obtiene los artefactos seleccionados en la grid
        /// </summary>
        /// <param name="artifacts"></param>
        /// <param name="artifactCodes"></param>
        /// <param name="artifactRows"></param>
        private void GetArtifactBySeletecRows(ref List<Artifact> artifacts, ref List<int> artifactCodes, ref List<ArtifactsRow> artifactRows)
        {
            
            // With an empty selection, nothing runs and the caller's lists are left as passed,
            // which is null for every caller here.
            if (this.ArtifactsGrid.SelectedItems != null && this.ArtifactsGrid.SelectedItems.Count > 0)
            {
                // Lists are created only when null, so a caller that passes existing lists gets
                // the selected entries appended. Index i of all three lists refers to the same
                // selected row.
                if (artifactRows == null)
                {
                    artifactRows = new List<ArtifactsRow>();
                }
                if (artifactCodes == null)
                {
                    artifactCodes = new List<int>();
                }
                if (artifacts == null)
                {
                    artifacts = new List<Artifact>();
                }
                // Each selected item is cast to DataRowView, so this loop relies on the grid being
                // bound to a DataTable.
                foreach (System.Data.DataRowView item in this.ArtifactsGrid.SelectedItems)
                {
                    if (item != null)
                    {
                        var selectedRow = (ArtifactsRow)item.Row;
                        artifactRows.Add(selectedRow);
                        artifactCodes.Add(selectedRow.Id);
                        Artifact tmpArtifact = this.ViewModel.DataStore.Engine.ArtifactFromCode(selectedRow.Id);
                        // Loads when the engine has no object for the Id. It also loads when the
                        // object exists but is not loaded, is Unedited, loading on selection is
                        // enabled and the Id is not the domain artifact's. An edited unloaded
                        // artifact is never reloaded, so pending edits are not overwritten.
                        if (tmpArtifact == null || (tmpArtifact.IsLoaded == false && tmpArtifact.State == Cake.Engine.Enums.CAKEElementState.Unedited && this.loadArtifactContentWhenSelectionChanges && selectedRow.Id != this.ViewModel.DataStore.Engine.DomainArtifact.InternalCode))
                        {
                            this.ViewModel.DataStore.Engine.LoadArtifacts(selectedRow.Id, true);
                            if (tmpArtifact == null)
                            {
                                // The engine is asked again only when it had nothing before; an
                                // existing unloaded object keeps the same reference after its
                                // content is loaded.
                                tmpArtifact = this.ViewModel.DataStore.Engine.ArtifactFromCode(selectedRow.Id);
                            }
                        }
                        // tmpArtifact can still be null if the load did not register the Id, and
                        // it is added anyway, so consumers may receive null entries.
                        artifacts.Add(tmpArtifact);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the list overload, this reads only SelectedItem, so with several rows selected it
        /// acts on just one of them; the loading rule is the same.
        /// </summary>
        private void GetArtifactBySeletecRows(ref Artifact artifact, ref int artifactCode, ref ArtifactsRow artifactRow)
        {
            
            if (this.ArtifactsGrid.SelectedItems != null && this.ArtifactsGrid.SelectedItems.Count > 0)
            {
                {
                    {
                        // The row's Id is the engine's artifact code, which links the grid row to
                        // the Artifact object.
                        artifactRow = (ArtifactsRow)((DataRowView)this.ArtifactsGrid.SelectedItem).Row;
                        artifactCode = artifactRow.Id;
                        artifact = this.ViewModel.DataStore.Engine.ArtifactFromCode(artifactCode);
                        if (artifact == null || (artifact.IsLoaded == false && artifact.State == Cake.Engine.Enums.CAKEElementState.Unedited && this.loadArtifactContentWhenSelectionChanges && artifactCode != this.ViewModel.DataStore.Engine.DomainArtifact.InternalCode))
                        {
                            this.ViewModel.DataStore.Engine.LoadArtifacts(artifactCode, true);
                            if (artifact == null)
                            {
                                artifact = this.ViewModel.DataStore.Engine.ArtifactFromCode(artifactCode);
                            }
                        }
                    }

                }
            }
        }
        
#region View Artifact

        /// <summary>
        /// Abre la ventana de detalle del artefacto seleccionado
        /// </summary>
        private void ViewArtifactDetail()
        {
   
            Artifact artifact = null;

            int artifactCode=0;
            ArtifactsRow artifactRow=null;

            // The artifact stays null when nothing is selected or the engine cannot supply it, and
            // both cases lead to the warning below.
            GetArtifactBySeletecRows(ref artifact, ref artifactCode, ref artifactRow);


            if (artifact != null)
            {
                ArtifactViewerWindow artifactViewerWindow = new ArtifactViewerWindow();
                artifactViewerWindow.Owner = Window.GetWindow(this);
                // The owner is set before ShowDialog so the viewer stays in front of this window.
                artifactViewerWindow.Init(this.ViewModel.DataStore, null, artifact, false, null);
                artifactViewerWindow.ShowDialog();
                // The grid reloads only after the modal viewer closes, so changes made in it
                // appear in the list.
                this.RefreshArtifacts();
            }
            else
            {
                string error = ArtifactsResources.ErrorOpenArtifactDetail;
                System.Windows.Forms.MessageBox.Show(error, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
#endregion View Artifact

#region Version Functionality
        /// <summary>
        /// Crea una nueva versión del artefacto seleccionado
        /// </summary>
        private void CreateArtifactVersion()
        {
            // Nothing is resolved or loaded unless the user confirms first.
            if (System.Windows.MessageBox.Show(ArtifactsResources.AskForSaveVersion, Program.AssemblyTitle, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                try
                {
                    this.Cursor = System.Windows.Input.Cursors.Wait;

                    Artifact artifact = null;

                    int artifactCode = 0;
                    ArtifactsRow artifactRow = null;

                    GetArtifactBySeletecRows(ref artifact, ref artifactCode, ref artifactRow);

                    bool bErrorCreatingversion = false;
                    if (artifact != null)
                    {

                        // The token is read before the insert, so the success message shows the
                        // value as it was before the version was created.
                        int consistencyToken = artifact.ConsistencyToken;
                        try
                        {
                            // A false result and an exception are both treated as a failed
                            // version; the refresh runs whenever the insert returns, even when it
                            // returned false.
                            bErrorCreatingversion = !artifact.CM_InsertThisElementInLightCM();
                            this.RefreshArtifacts();
                        }
                        catch (Exception ex)
                        {
                            bErrorCreatingversion = true;
                            LogV15.GetInstance().WriteException(ex);
                        }
                        finally
                        {
                            // The cursor is reset before each message box so the dialog does not
                            // show the wait cursor.
                            if (bErrorCreatingversion == true)
                            {
                                this.Cursor = null;
                                System.Windows.Forms.MessageBox.Show(ArtifactsResources.ErrorCreatingVersion, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            }
                            else
                            {
                                this.Cursor = null;
                                System.Windows.Forms.MessageBox.Show(String.Format(ArtifactsResources.VersionCreadaCorrectamente, artifact.Name, consistencyToken), Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        this.Cursor = null;
                        bErrorCreatingversion = true;
                        string error = ArtifactsResources.ErrorCreatingVersion;
                        System.Windows.Forms.MessageBox.Show(error, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
                finally
                {
                    // Resets the cursor on every path, including an exception from resolving the
                    // selection, which this method does not catch.
                    this.Cursor = null;
                }
            }
        }

        /// <summary>
        /// Muestra la ventana del detalle de versión del artefacto
        /// </summary>
        private void ViewArtifactVersionHistory()
        {
            try
            {
                this.Cursor = System.Windows.Input.Cursors.Wait;

                Artifact artifact = null;

                int artifactCode = 0;
                ArtifactsRow artifactRow = null;

                GetArtifactBySeletecRows(ref artifact, ref artifactCode, ref artifactRow);


                if (artifact != null)
                {
                    // An artifact with no light versions gets a separate warning instead of an
                    // empty history window.
                    CTAndVersionDateDataSet.CTAndVersionDateDataTable dtLigthVersion = artifact.CM_GetLightVersions();
                    if (dtLigthVersion != null && dtLigthVersion.Rows != null && dtLigthVersion.Rows.Count > 0)
                    {
                        ArtifactVersionViewerWindow artifactVersionViewerWindow = new ArtifactVersionViewerWindow();
                        artifactVersionViewerWindow.Init(this.ViewModel.DataStore, artifact);
                        artifactVersionViewerWindow.Owner = (Window)this.FindParentWindow ();
                        // The cursor is reset before the modal window opens, because ShowDialog
                        // blocks until it closes.
                        this.Cursor = null;
                        artifactVersionViewerWindow.ShowDialog();
                        // Reloading after the window closes shows any change made there.
                        this.RefreshArtifacts();
                    }
                    else
                    {
                        
                        this.Cursor = null;
                        string error = ArtifactsResources.ErrorOpenArtifactVersionHistory_NoVersionsFound ;
                        System.Windows.Forms.MessageBox.Show(error, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    this.Cursor = null;
                    string error = ArtifactsResources.ErrorOpenArtifactVersionHistory;
                    System.Windows.Forms.MessageBox.Show(error, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            finally
            {
                this.Cursor = null;
            }
        }

#endregion Version Functionality

#region Delete Artifact

        /// <summary>
        /// Deletes artifacts
        /// </summary>
        protected void DeleteArtifacts()
        {
            var isDeleted = false;
            var cancel = false;
            string deletedMessage = null;

            List<Artifact> artifacts = null;

            List<int> artifactCodes = null;
            List<ArtifactsRow> ArtifactRows = null;


            string message;
            try
            {
                // A null list means nothing was selected; in that case no question is asked and
                // cancel is set.
                this.GetArtifactBySeletecRows(ref artifacts, ref artifactCodes, ref ArtifactRows);
                if (artifacts != null)
                {
                    // The question is chosen by selection size: one row uses the singular text,
                    // and three rows put 3 into the plural format.
                    if ( this.ArtifactsGrid.SelectedItems.Count == 1)
                    {
                        message = Cake.DomainReuser.Properties.Resources.DELETE_1_ARTIFACT_QUESTION;
                        deletedMessage = Cake.DomainReuser.Properties.Resources.DELETE_1_ARTIFACT_OK;
                    }
                    else
                    {
                        message = String.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_ARTIFACTS_QUESTION_FORMAT, this.ArtifactsGrid.SelectedItems.Count);
                        deletedMessage = String.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_ARTIFACTS_OK_FORMAT, this.ArtifactsGrid.SelectedItems.Count);
                    }

                    if (System.Windows.Forms.MessageBox.Show(message, Program.AssemblyTitle, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        this.Cursor = System.Windows.Input.Cursors.Wait;
                        // Deletion stops at the first failure, so some artifacts may already be
                        // gone when this returns false.
                        isDeleted = this.DeleteArtifacts(artifacts, ref cancel);
                    }
                    else
                    {
                        cancel = true;
                    }
                }
                else
                {
                    cancel = true;
                }
            }
           
           
            catch (Exception ex)
            {
                // With cancel reset to false, an exception leads to the cannot-delete alert below
                // instead of a silent return.
                LogV15.GetInstance().WriteException(ex);
                isDeleted = false;
                cancel = false;
            }
            finally
            {
                // The cursor is reset before any message box that follows.
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }

            // A success message is shown only when deletion succeeded and a message was chosen,
            // and the grid is reloaded before it appears.
            if (isDeleted && !String.IsNullOrEmpty(deletedMessage))
            {

                this.RefreshArtifacts();

                MessageBox.Show(deletedMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                string alertMessage = null;
                // The alert count is read from the grid's selection, which has not been reloaded
                // on this path, so it matches the count in the question.
                if (this.ArtifactsGrid.SelectedItems != null && this.ArtifactsGrid.SelectedItems.Count > 0)
                {
                    if (this.ArtifactsGrid.SelectedItems.Count == 1)
                    {
                        alertMessage = Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_1_ARTIFACT;
                    }
                    else
                    {
                        alertMessage = String.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_N_ARTIFACTS_FORMAT, this.ArtifactsGrid.SelectedItems.Count);
                    }

                }
                else
                {
                    cancel = true;
                }
                // A declined question or an empty selection sets cancel, so no alert follows; a
                // failed deletion leaves it false and the alert is shown.
                if (!cancel && !String.IsNullOrEmpty(alertMessage))
                {
                    MessageBox.Show(alertMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// An empty or null list returns false. For A, B, C where B fails, A stays deleted, C is
        /// never tried and the result is false.
        /// </summary>
        protected bool DeleteArtifacts(List<Artifact> artefacts, ref bool cancel)
        {
            var isDeleted = false;

            if (artefacts != null && artefacts.Count > 0)
            {
                isDeleted = true;

                foreach (var artifact in artefacts)
                {
                    if (!isDeleted)
                    {
                        break;
                    }
                    // Each call resets cancel to false, so after a full run cancel only reflects
                    // the last artifact processed.
                    isDeleted = this.DeleteArtifact(artifact, ref cancel);
                }
            }

            return isDeleted;
        }

        protected bool DeleteArtifact(Artifact artifact, ref bool cancel)
        {
            cancel = false;
            // Entries are passed as they are, including any null that the selection lookup added.
            bool isDeleted = this.ViewModel.DataStore.Artifact.DeleteArtifact(artifact);
           
            return isDeleted;
        }
        #endregion Delete Artifact
        #endregion Methods 

        

        /// <summary>
        /// Muestra la ventana de metapropiedades de los artefactos seleccionados
        /// </summary>
        void GenerateReport_Click(object sender, RoutedEventArgs e)
        {
            // The window is created before the selection is read; with nothing selected it
            // receives a null list.
            MetapropertiesWindowGridWindow metapropertieWindow = new MetapropertiesWindowGridWindow();
            List<ArtifactsRow> ArtifactRows = null;
            List<Artifact> artifacts = null;
            List<int> artifactCodes = null;
            this.GetArtifactBySeletecRows(ref artifacts, ref artifactCodes, ref ArtifactRows);

            metapropertieWindow.Init(this.ViewModel.DataStore, artifacts );

            metapropertieWindow.ShowDialog();
        }

        /// <summary>
        /// Refresca los artefactos
        /// </summary>
        private void RefreshArtifacts()
        {
            // A refresh is a full reload: the table is replaced from the store and the last
            // recorded row handle is selected again.
            this.LoadArtifactsDataGridView();
        }

    

    }

}
