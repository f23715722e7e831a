/*
 * Lists clusters from the data store's clusterization repository in a virtual-mode grid and lets
 * the user search, sort, add, edit, duplicate and delete them. The grid holds no data of its own:
 * each load or search replaces clustersDataTable, wraps it in a DataView sorted by
 * resultSortExpression, and sets the grid's RowCount to the view's count. CellValueNeeded then
 * reads each cell from that view by row index through GetResultValue. Add, edit and duplicate go
 * through a dialog or the repository, then reload and select the affected cluster. Init must run
 * before the grid shows anything, because it captures the count label's format string and does the
 * first load.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.ClusterizationDataSet;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cake.DomainReuser.Domain.Clusterization
{
    public class Clusters : KnowledgeManagerBaseUserControl
    {
        #region Private Attributes

        /// <summary>
        /// Typed table returned by the repository on the last load or search; replaced wholesale
        /// each time, never edited in place.
        /// </summary>
        private ClusterizationDataTable clustersDataTable;
        /// <summary>
        /// Sorted view over clustersDataTable. Grid row i is view row i, so any row index from the
        /// grid is used directly as an index into this view.
        /// </summary>
        private DataView clustersDataView;
        /// <summary>
        /// Format string taken from the count label's designer text in Init; the label's text is
        /// overwritten on every load, so this copy is the only place the format survives.
        /// </summary>
        private string numClustersFormat;

        #region Datagrid column sorting

        /// <summary>
        /// Column whose header shows the sort glyph; set to nameColumn on the first load and
        /// afterwards handed by ref to the header-click helper.
        /// </summary>
        private DataGridViewColumn currentColumn = null;
        private SortOrder currentSort = SortOrder.None;
        /// <summary>
        /// Sort expression passed to each new DataView. While it is empty, a load or search fills
        /// in the name-ascending default; once set, it is kept across reloads and searches, so a
        /// user-chosen sort survives them.
        /// </summary>
        private string resultSortExpression = string.Empty;

        /// <summary>
        /// Passed by ref to the header-click sort helper and not read anywhere else in this
        /// control.
        /// </summary>
        private CAKEElement cluster = null;

        #endregion Datagrid column sorting

        #endregion Private Attributes

        #region Public Constructors

        /// <summary>
        /// The designer setup must run first so the grid exists before the knowledge-manager grid
        /// setup is applied to it.
        /// </summary>
        public Clusters()
        {
            InitializeComponent();
            clustersDataGridView.InitializeForKnowledgeManager(true);
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Returns the base class's result unchanged; when it is false nothing is loaded and
        /// numClustersFormat stays unset.
        /// </summary>
        public bool Init(DataStore dataStore)
        {
            bool result = base.Init(dataStore);
            if (result)
            {
                // Must come before LoadClustersDataGridView, which overwrites this label with the
                // formatted count.
                numClustersFormat = clustersNumberLabel.Text;
                LoadClustersDataGridView();
            }
            return result;
        }

        #endregion Public Methods

        #region UI EventHandlers
        /// <summary>
        /// Virtual-mode callback that supplies one cell's text. Only cells whose grid column has a
        /// DataPropertyName that also names a column in the view's table are filled, so the image
        /// column (which has none) keeps the image set on the column. Row indexes past the view's
        /// count are ignored, which covers requests that arrive while a reload is shrinking the
        /// grid.
        /// </summary>
        private void clustersDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < clustersDataView.Count &&
                    String.IsNullOrEmpty(clustersDataGridView.Columns[e.ColumnIndex].DataPropertyName) == false &&
                    clustersDataView.Table.Columns[clustersDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null)
                {
                    e.Value = GetResultValue(e.RowIndex, clustersDataView.Table.Columns[clustersDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failing cell is left blank instead of interrupting
                // painting.
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
            }
        }

        private void clustersDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A double-click on a header row comes with RowIndex -1 and is ignored here.
                if (e.RowIndex >= 0 && e.RowIndex < clustersDataGridView.RowCount)
                {
                    // Selects the clicked row first, because EditCluster edits whatever row is
                    // selected.
                    clustersDataGridView.SetSelectedRow(e.RowIndex);
                    EditCluster();
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(FindForm(), Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_CLUSTER, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sorting is done by the helper, which may replace clustersDataView and update the sort
        /// fields through their refs.
        /// </summary>
        private void clustersDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            SortDataGrid(e.ColumnIndex);
        }

        private void clustersDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            clustersDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
        }

        private void clustersDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Forwards the typed character, together with the current view, to the grid helper
            // that moves the selection.
            clustersDataGridView.SetSelectedInDataGridView(clustersDataView, 0, e.KeyChar);
        }

        private void clustersDataGridView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                EditCluster();
            }
        }

        #region Context Menu

        /// <summary>
        /// Edit, delete and duplicate are enabled only while at least one row is selected; Select
        /// all is shown only when the grid allows multiple selection.
        /// </summary>
        private void clusterContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool isSomeRowSelected = clustersDataGridView.SelectedRows != null && clustersDataGridView.SelectedRows.Count > 0;
            editClusterToolStripMenuItem.Enabled = isSomeRowSelected;
            deleteClusterToolStripMenuItem.Enabled = isSomeRowSelected;
            duplicateClusterToolStripMenuItem.Enabled = isSomeRowSelected;
            selectAllToolStripMenuItem.Available = clustersDataGridView.MultiSelect;
        }

        private void addNewClusterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddCluster();
        }

        private void editClusterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditCluster();
        }

        private void deleteClusterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteClusters();
        }

        private void duplicateClusterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DuplicateCluster();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clustersDataGridView.SelectAll();
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clustersDataGridView.ClearSelection();
        }

        /// <summary>
        /// Only ExternalException, which the clipboard raises when it cannot be opened, is caught
        /// and logged; any other exception is not handled here.
        /// </summary>
        private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (clustersDataGridView.SelectedRows != null && clustersDataGridView.SelectedRows.Count > 0)
                {
                    Clipboard.SetDataObject(clustersDataGridView.GetClipboardContent());
                }
            }
            catch (ExternalException ex)
            {
                LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Clears the filter boxes before reloading, so the reloaded, unfiltered list and the empty
        /// boxes agree. No cluster is passed, so no row is selected afterwards.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearSearchFilters();
            LoadClustersDataGridView();
        }

        #endregion Context Menu

        #region Search Filters

        private void searchButton_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Enter ('\r') in either filter box runs the same search as the button.
        /// </summary>
        private void expressionTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Search();
            }
        }

        private void nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Search();
            }
        }

        #endregion Search Filters

        #endregion UI EventHandlers

        #region Private Methods

        /// <summary>
        /// Full, unfiltered reload without selecting any row.
        /// </summary>
        private void LoadClustersDataGridView()
        {
            LoadClustersDataGridView(null);
        }

        /// <summary>
        /// Rebuilds the view from the repository's unfiltered query and, when cluster is given and
        /// still present, selects its row. RowCount is set to 0 before the table is replaced so the
        /// grid stops asking for cells from the old view. If the repository returns null, the old
        /// view is kept but the grid stays at 0 rows and the label reports 0.
        /// </summary>
        private void LoadClustersDataGridView(Cake.Engine.Cluster cluster)
        {
            clustersDataGridView.AutoGenerateColumns = false;
            clustersDataGridView.VirtualMode = true;
            clustersDataGridView.RowCount = 0;

            clustersDataTable = dataStore.ClusterizationRepository.GetClustersForDataGridView();

            if (clustersDataTable != null)
            {
                #region Datagrid column sorting

                if (string.IsNullOrEmpty(resultSortExpression))
                {
                    // Por defecto - ordena por nombre
                    resultSortExpression = nameColumn.DataPropertyName + " ASC";
                    currentColumn = nameColumn;
                    currentSort = SortOrder.Ascending;
                    currentColumn.HeaderCell.SortGlyphDirection = currentSort;
                }

                // The empty string means no row filter; only current rows are included, so rows in
                // the deleted state are left out.
                clustersDataView = new DataView(clustersDataTable, string.Empty, resultSortExpression, DataViewRowState.CurrentRows);

                #endregion Datagrid column sorting

                clustersDataGridView.RowCount = clustersDataView.Count;
                SetSelected(cluster);
            }

            // Update size
            clustersNumberLabel.Text = string.Format(numClustersFormat, clustersDataGridView.RowCount);
        }

        /// <summary>
        /// Does nothing for null or when the cluster is not in the current view, leaving the
        /// selection as the grid has it.
        /// </summary>
        private void SetSelected(Cake.Engine.Cluster cluster)
        {
            if (cluster != null)
            {
                // Set selected
                int? index = this.GetDataRowViewIndexFromDataView(cluster);
                if (index != null)
                {
                    clustersDataGridView.SetSelectedRow(index.Value);
                }
            }
        }

        /// <summary>
        /// Linear scan of the view comparing each row's Cluster with == and returning the first
        /// matching position. Example: a view of three rows whose second row holds the cluster
        /// returns 1; no match returns null. Because grid rows map one-to-one to view rows, the
        /// result can be used as a grid row index.
        /// </summary>
        private int? GetDataRowViewIndexFromDataView(Cake.Engine.Cluster cluster)
        {
            int? toret = null;
            int i = 0;
            bool success = false;
            while (!success && (i < clustersDataView.Count))
            {
                ClusterizationRow otherCluster = (ClusterizationRow)clustersDataView[i].Row;
                success = otherCluster.Cluster == cluster;
                if (!success)
                {
                    i++;
                }
            }
            if (success)
            {
                toret = i;
            }
            return toret;
        }

        /// <summary>
        /// Returns the text for one cell; an out-of-range row, a null view or column, or a column
        /// other than Id, Name and Expression gives an empty string. As a side effect, every call
        /// also sets that grid row's background color from the cluster's state, so row colors
        /// follow the data each time cells are drawn.
        /// </summary>
        private string GetResultValue(int tableRow, DataColumn column)
        {
            string result = string.Empty;
            if (clustersDataView != null && column != null &&
                clustersDataView.Count > tableRow)
            {
                ClusterizationDataTable table = (ClusterizationDataTable)clustersDataView.Table;
                ClusterizationRow clusterizationRow = (ClusterizationRow)clustersDataView[tableRow].Row;

                clustersDataGridView.ChangeBackGroundColor(tableRow, clusterizationRow.Cluster.State.GetColorFromState());

                // Comparación por referencias en vez de por atributos
                if (column == table.IdColumn)
                {
                    if (clusterizationRow.IsIdNull())
                    {
                        result = string.Empty;
                    }
                    else
                    {
                        result = clusterizationRow.Id.ToString();
                    }
                }
                else if (column == table.NameColumn)
                {
                    if (clusterizationRow.IsNameNull())
                    {
                        result = string.Empty;
                    }
                    else
                    {
                        result = clusterizationRow.Name;
                    }
                }
                else if (column == table.ExpressionColumn)
                {
                    if (clusterizationRow.IsExpressionNull())
                    {
                        result = string.Empty;
                    }
                    else
                    {
                        result = clusterizationRow.Expression;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Delegates to the grid helper, which receives every piece of sort state by ref so it can
        /// swap in a new view and record the new column, direction and expression for later loads.
        /// </summary>
        private void SortDataGrid(int columnIndex)
        {
            bool ok = clustersDataGridView.ColumnHeaderMouseClicked(columnIndex, ref clustersDataView, ClusterizationRow.CakeElementColumnName, ref currentColumn, ref currentSort, this, ref resultSortExpression, ref cluster);
        }

        /// <summary>
        /// Opens the cluster dialog with no cluster and true, and forwards its progress and status
        /// events to this control's base handlers so progress appears in the host. On OK the list
        /// is reloaded and the dialog's EditingCluster is selected. Any exception is logged and the
        /// insert warning is shown.
        /// </summary>
        private void AddCluster()
        {
            try
            {
                Cluster frm = new Cluster();
                frm.Init(dataStore, null, true);

                frm.InitProgressNeeded += new KnowledgeManagerBaseForm.InitProgressEventHandler(base.InitProgressNeeded_Internal);
                frm.NextProgressBarValueNeeded += new KnowledgeManagerBaseForm.NextProgressBarValueEventHandler(base.NextProgressBarValueNeeded_Internal);
                frm.FinalizeProgressBarValueNeeded += new KnowledgeManagerBaseForm.FinalizeProgressBarValueEventHandler(base.FinalizeProgressBarValueNeeded_Internal);
                frm.SetStatusNeeded += new KnowledgeManagerBaseForm.SetStatusEventHandler(base.SetStatusNeeded_Internal);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    LoadClustersDataGridView(frm.EditingCluster);
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(FindForm(), Cake.DomainReuser.Properties.Resources.CANNOT_INSERT_CLUSTER, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Edits the cluster in the selected row.
        /// </summary>
        private void EditCluster()
        {
            EditCluster(null);
        }

        /// <summary>
        /// A row must be selected even when originalCluster is supplied; with nothing selected the
        /// method returns without opening a dialog. When originalCluster is null, the cluster is
        /// read from the selected row through the view.
        /// </summary>
        private void EditCluster(Cake.Engine.Cluster originalCluster)
        {
            try
            {
                if (clustersDataGridView.SelectedRows != null && clustersDataGridView.SelectedRows.Count > 0)
                {
                    if (originalCluster == null)
                    {
                        originalCluster = clustersDataGridView.GetSelectedCakeElement<Cake.Engine.Cluster>(clustersDataView, ClusterizationRow.CakeElementColumnName);
                    }

                    Cluster frm = new Cluster();
                    // false opens the dialog on an existing cluster, unlike the true passed in
                    // AddCluster.
                    frm.Init(dataStore, originalCluster, false);
                    frm.InitProgressNeeded += new KnowledgeManagerBaseForm.InitProgressEventHandler(base.InitProgressNeeded_Internal);
                    frm.NextProgressBarValueNeeded += new KnowledgeManagerBaseForm.NextProgressBarValueEventHandler(base.NextProgressBarValueNeeded_Internal);
                    frm.FinalizeProgressBarValueNeeded += new KnowledgeManagerBaseForm.FinalizeProgressBarValueEventHandler(base.FinalizeProgressBarValueNeeded_Internal);
                    frm.SetStatusNeeded += new KnowledgeManagerBaseForm.SetStatusEventHandler(base.SetStatusNeeded_Internal);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        LoadClustersDataGridView(frm.EditingCluster);
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                MessageBox.Show(FindForm(), Cake.DomainReuser.Properties.Resources.CANNOT_EDIT_CLUSTER, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        /// <summary>
        /// Asks for confirmation, then asks the repository to duplicate the selected cluster.
        /// Answering No sets cancelledByTheUser and shows nothing. With no row selected, neither
        /// flag is set, so the failure warning is shown.
        /// </summary>
        private void DuplicateCluster()
        {
            bool success = false;
            bool cancelledByTheUser = false;
            Cake.Engine.Cluster selectedElement = null;
            Cake.Engine.Cluster clone = null;
            bool containedUnavailableValues = false;
            try
            {
                if (clustersDataGridView.SelectedRows != null && clustersDataGridView.SelectedRows.Count > 0)
                {
                    if (MessageBox.Show(FindForm(), Cake.DomainReuser.Properties.Resources.DUPLICATE_CLUSTER_QUESTION, Program.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        selectedElement = clustersDataGridView.GetSelectedCakeElement<Cake.Engine.Cluster>(clustersDataView, ClusterizationRow.CakeElementColumnName);
                        success = dataStore.ClusterizationRepository.DuplicateCluster(selectedElement, out clone, out containedUnavailableValues);
                    }
                    else
                    {
                        cancelledByTheUser = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                success = false;
                // An exception is reported as a failure rather than a cancellation, so the warning
                // below is shown.
                cancelledByTheUser = false;
            }
            finally
            {
                // Restores the cursor on every path, including after an exception.
                this.Cursor = Cursors.Default;
            }

            if (success && clone != null)
            {
                LoadClustersDataGridView(clone);
                // The follow-up edit runs only when the repository reports unavailable values.
                // In that case the clone is selected first, so EditCluster opens on it.
                if (containedUnavailableValues)
                {
                    MessageBox.Show(FindForm(), Cake.DomainReuser.Properties.Resources.DUPLICATE_CLUSTER_OK_NEEDS_MORE_FINE_TUNING, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EditCluster();
                }
            }
            else if (cancelledByTheUser == false)
            {
                MessageBox.Show(FindForm(), Cake.DomainReuser.Properties.Resources.CANNOT_DUPLICATE_CLUSTER, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Deletes every selected row after one confirmation. The question and success text depend
        /// on the count: one row uses the singular resources, while for example three rows formats
        /// the plural resources with 3. Cancelling, or having no selection, sets cancelledByTheUser
        /// so no error box appears.
        /// </summary>
        private void DeleteClusters()
        {
            bool success = false;
            bool cancelledByTheUser = false;
            string successMessage = null;
            List<Cake.Engine.Cluster> deleted = null;
            string question;
            try
            {
                if (clustersDataGridView.SelectedRows != null && clustersDataGridView.SelectedRows.Count > 0)
                {
                    if (clustersDataGridView.SelectedRows.Count == 1)
                    {
                        question = Cake.DomainReuser.Properties.Resources.DELETE_1_CLUSTER_QUESTION;
                        successMessage = Cake.DomainReuser.Properties.Resources.DELETE_1_CLUSTER_OK;
                    }
                    else
                    {
                        question = string.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_CLUSTERS_QUESTION_FORMAT, clustersDataGridView.SelectedRows.Count);
                        successMessage = string.Format(Cake.DomainReuser.Properties.Resources.DELETE_N_CLUSTER_OK_FORMAT, clustersDataGridView.SelectedRows.Count);
                    }

                    if (MessageBox.Show(FindForm(), question, Program.AssemblyTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // The clusters are collected only after the user confirms, while the
                        // selection still matches the rows the question counted.
                        deleted = clustersDataGridView.GetSelectedCakeElements<Cake.Engine.Cluster>(clustersDataView, ClusterizationRow.CakeElementColumnName);
                        success = DeleteClusters(deleted);
                    }
                    else
                    {
                        cancelledByTheUser = true;
                    }
                }
                else
                {
                    cancelledByTheUser = true;
                }
            }
            catch (Exception ex)
            {
                LogV15.GetInstance().WriteException(ex);
                success = false;
                cancelledByTheUser = false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            if (success && string.IsNullOrEmpty(successMessage) == false)
            {
                // The list is reloaded before the success box so the removed rows are already gone
                // when it appears.
                LoadClustersDataGridView();
                if (deleted != null && deleted.Count > 0)
                {
                    SetSelected(deleted.LastOrDefault());
                }
                MessageBox.Show(FindForm(), successMessage, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The error text is rebuilt from the grid's current selection; if nothing is
                // selected by now, the failure is treated as a cancellation and nothing is shown.
                string errorMessage = null;
                if (clustersDataGridView.SelectedRows != null && clustersDataGridView.SelectedRows.Count > 0)
                {
                    if (clustersDataGridView.SelectedRows.Count == 1)
                    {
                        errorMessage = Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_1_CLUSTER;
                    }
                    else
                    {
                        errorMessage = string.Format(Cake.DomainReuser.Properties.Resources.CANNOT_DELETE_N_CLUSTERS_FORMAT, clustersDataGridView.SelectedRows.Count);
                    }
                }
                else
                {
                    cancelledByTheUser = true;
                }

                if (cancelledByTheUser == false && string.IsNullOrEmpty(errorMessage) == false)
                {
                    MessageBox.Show(FindForm(), errorMessage, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Deletes the clusters in order and stops at the first one the repository refuses;
        /// clusters already deleted stay deleted. Example: with three clusters where the second
        /// fails, the first is removed, i stays 1 and false is returned. A null or empty list
        /// returns false without touching the progress bar.
        /// </summary>
        private bool DeleteClusters(List<Cake.Engine.Cluster> selectedClusters)
        {
            bool success = false;

            if (selectedClusters != null && selectedClusters.Count > 0)
            {
                success = true;

                int i = 0;
                // The progress bar is started with the total count, advanced once per successful
                // delete, and finalized even when the loop stops early.
                InitProgressNeeded_Internal(selectedClusters.Count);
                while (success && i < selectedClusters.Count)
                {
                    Cake.Engine.Cluster selectedCluster = selectedClusters[i];
                    success = dataStore.ClusterizationRepository.DeleteCluster(selectedCluster);
                    if (success)
                    {
                        i++;
                        NextProgressBarValueNeeded_Internal();
                    }
                }
                FinalizeProgressBarValueNeeded_Internal();
            }

            return success;
        }

        /// <summary>
        /// Same rebuild as LoadClustersDataGridView but filtered by the name and expression boxes,
        /// and without reselecting a cluster. Returns true only when the repository returned a
        /// table. The grid gets focus only when something matched, so an empty result leaves focus
        /// in the filter box. The count label here uses ToCounterFormattedLabel, unlike the plain
        /// count used by a load.
        /// </summary>
        private bool Search()
        {
            bool success = false;
            try
            {
                clustersDataGridView.RowCount = 0;
                clustersDataTable = dataStore.ClusterizationRepository.GetClustersForDataGridView(nameTextBox.Text, expressionTextBox.Text);
                if (clustersDataTable != null)
                {
                    #region Datagrid column sorting
                    if (string.IsNullOrEmpty(resultSortExpression))
                    {
                        // Por defecto - ordena por nombre
                        resultSortExpression = nameColumn.DataPropertyName + " ASC";
                        currentColumn = nameColumn;
                        currentSort = SortOrder.Ascending;
                        currentColumn.HeaderCell.SortGlyphDirection = currentSort;
                    }

                    this.clustersDataView = new DataView(clustersDataTable, String.Empty, resultSortExpression, DataViewRowState.CurrentRows);
                    #endregion Datagrid column sorting
                    clustersDataGridView.RowCount = clustersDataView.Count;
                    if (clustersDataView.Count != 0)
                    {
                        clustersDataGridView.Focus();
                    }
                    clustersNumberLabel.Text = string.Format(numClustersFormat, clustersDataGridView.RowCount.ToCounterFormattedLabel());
                    success = true;
                }
            }
            catch (Exception ex)
            {
                // On an exception, RowCount has already been set to 0, so the grid stays empty and
                // the count label keeps its previous text.
                LogV15.GetInstance().WriteException(ex);
                this.Cursor = Cursors.Default;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Only empties the boxes; the caller does the reload.
        /// </summary>
        private void ClearSearchFilters()
        {
            nameTextBox.Text = string.Empty;
            expressionTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Reloads while keeping the current row: the selected cluster is read before the view is
        /// replaced, then passed to the load so its row is selected again. The filter boxes are
        /// left as they are, and the reload uses the unfiltered query.
        /// </summary>
        public override void Refresh()
        {
            Cake.Engine.Cluster selectedCluster = null;
            if (clustersDataGridView.SelectedRows != null && clustersDataGridView.SelectedRows.Count > 0)
            {
                selectedCluster = clustersDataGridView.GetSelectedCakeElement<Cake.Engine.Cluster>(clustersDataView, ClusterizationRow.CakeElementColumnName);
            }

            LoadClustersDataGridView(selectedCluster);
        }

        #endregion Private Methods

        #region Component Designer generated code

        /// <summary>
        /// Designer-managed container; it owns the context menu, which is created with it, and is
        /// disposed with this control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components are disposed only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It creates the grid with VirtualMode on and ReadOnly set, so
        /// cells are never edited in place and all text comes from CellValueNeeded. The Id, Name
        /// and Expression columns get DataPropertyName values that CellValueNeeded looks up in the
        /// view's table, and the image column gets none. All grid, filter-box, search-button and
        /// context-menu handlers used above are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Clusters));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.clustersFiltersGroupBox = new System.Windows.Forms.GroupBox();
            this.expressionTextBox = new System.Windows.Forms.TextBox();
            this.expressionLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.nameLabel = new System.Windows.Forms.Label();
            this.clusterGroupBox = new System.Windows.Forms.GroupBox();
            this.clustersNumberLabel = new System.Windows.Forms.Label();
            this.clustersDataGridView = new System.Windows.Forms.DataGridView();
            this.termImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.identifierColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.expressionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clusterContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewClusterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editClusterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteClusterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateClusterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.clustersFiltersGroupBox.SuspendLayout();
            this.clusterGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clustersDataGridView)).BeginInit();
            this.clusterContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // clustersFiltersGroupBox
            // 
            resources.ApplyResources(this.clustersFiltersGroupBox, "clustersFiltersGroupBox");
            this.clustersFiltersGroupBox.Controls.Add(this.expressionTextBox);
            this.clustersFiltersGroupBox.Controls.Add(this.expressionLabel);
            this.clustersFiltersGroupBox.Controls.Add(this.nameTextBox);
            this.clustersFiltersGroupBox.Controls.Add(this.searchButton);
            this.clustersFiltersGroupBox.Controls.Add(this.nameLabel);
            this.errorProvider1.SetError(this.clustersFiltersGroupBox, resources.GetString("clustersFiltersGroupBox.Error"));
            this.clustersFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.clustersFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("clustersFiltersGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.clustersFiltersGroupBox, ((int)(resources.GetObject("clustersFiltersGroupBox.IconPadding"))));
            this.clustersFiltersGroupBox.Name = "clustersFiltersGroupBox";
            this.clustersFiltersGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.clustersFiltersGroupBox, resources.GetString("clustersFiltersGroupBox.ToolTip"));
            // 
            // expressionTextBox
            // 
            resources.ApplyResources(this.expressionTextBox, "expressionTextBox");
            this.expressionTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.expressionTextBox, resources.GetString("expressionTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.expressionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("expressionTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.expressionTextBox, ((int)(resources.GetObject("expressionTextBox.IconPadding"))));
            this.expressionTextBox.Name = "expressionTextBox";
            this.toolTip1.SetToolTip(this.expressionTextBox, resources.GetString("expressionTextBox.ToolTip"));
            this.expressionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.expressionTextBox_KeyPress);
            // 
            // expressionLabel
            // 
            resources.ApplyResources(this.expressionLabel, "expressionLabel");
            this.errorProvider1.SetError(this.expressionLabel, resources.GetString("expressionLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.expressionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("expressionLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.expressionLabel, ((int)(resources.GetObject("expressionLabel.IconPadding"))));
            this.expressionLabel.Name = "expressionLabel";
            this.toolTip1.SetToolTip(this.expressionLabel, resources.GetString("expressionLabel.ToolTip"));
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.BackColor = System.Drawing.Color.White;
            this.errorProvider1.SetError(this.nameTextBox, resources.GetString("nameTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.nameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nameTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nameTextBox, ((int)(resources.GetObject("nameTextBox.IconPadding"))));
            this.nameTextBox.Name = "nameTextBox";
            this.toolTip1.SetToolTip(this.nameTextBox, resources.GetString("nameTextBox.ToolTip"));
            this.nameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nameTextBox_KeyPress);
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.errorProvider1.SetError(this.searchButton, resources.GetString("searchButton.Error"));
            this.errorProvider1.SetIconAlignment(this.searchButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("searchButton.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.searchButton, ((int)(resources.GetObject("searchButton.IconPadding"))));
            this.searchButton.Image = Cake.DomainReuser.Properties.Resources.search;
            this.searchButton.Name = "searchButton";
            this.toolTip1.SetToolTip(this.searchButton, resources.GetString("searchButton.ToolTip"));
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.errorProvider1.SetError(this.nameLabel, resources.GetString("nameLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.nameLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nameLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nameLabel, ((int)(resources.GetObject("nameLabel.IconPadding"))));
            this.nameLabel.Name = "nameLabel";
            this.toolTip1.SetToolTip(this.nameLabel, resources.GetString("nameLabel.ToolTip"));
            // 
            // clusterGroupBox
            // 
            resources.ApplyResources(this.clusterGroupBox, "clusterGroupBox");
            this.clusterGroupBox.Controls.Add(this.clustersNumberLabel);
            this.clusterGroupBox.Controls.Add(this.clustersDataGridView);
            this.errorProvider1.SetError(this.clusterGroupBox, resources.GetString("clusterGroupBox.Error"));
            this.errorProvider1.SetIconAlignment(this.clusterGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("clusterGroupBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.clusterGroupBox, ((int)(resources.GetObject("clusterGroupBox.IconPadding"))));
            this.clusterGroupBox.Name = "clusterGroupBox";
            this.clusterGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.clusterGroupBox, resources.GetString("clusterGroupBox.ToolTip"));
            // 
            // clustersNumberLabel
            // 
            resources.ApplyResources(this.clustersNumberLabel, "clustersNumberLabel");
            this.errorProvider1.SetError(this.clustersNumberLabel, resources.GetString("clustersNumberLabel.Error"));
            this.clustersNumberLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.errorProvider1.SetIconAlignment(this.clustersNumberLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("clustersNumberLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.clustersNumberLabel, ((int)(resources.GetObject("clustersNumberLabel.IconPadding"))));
            this.clustersNumberLabel.Name = "clustersNumberLabel";
            this.toolTip1.SetToolTip(this.clustersNumberLabel, resources.GetString("clustersNumberLabel.ToolTip"));
            // 
            // clustersDataGridView
            // 
            resources.ApplyResources(this.clustersDataGridView, "clustersDataGridView");
            this.clustersDataGridView.AllowUserToAddRows = false;
            this.clustersDataGridView.AllowUserToDeleteRows = false;
            this.clustersDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.clustersDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.clustersDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.clustersDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.clustersDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.clustersDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.clustersDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.clustersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.clustersDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.termImageColumn,
            this.identifierColumn,
            this.nameColumn,
            this.expressionColumn});
            this.clustersDataGridView.ContextMenuStrip = this.clusterContextMenuStrip;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.clustersDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.clustersDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.errorProvider1.SetError(this.clustersDataGridView, resources.GetString("clustersDataGridView.Error"));
            this.errorProvider1.SetIconAlignment(this.clustersDataGridView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("clustersDataGridView.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.clustersDataGridView, ((int)(resources.GetObject("clustersDataGridView.IconPadding"))));
            this.clustersDataGridView.Name = "clustersDataGridView";
            this.clustersDataGridView.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.clustersDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.clustersDataGridView.RowHeadersVisible = false;
            this.clustersDataGridView.RowTemplate.Height = 18;
            this.clustersDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.clustersDataGridView.ShowCellErrors = false;
            this.clustersDataGridView.ShowEditingIcon = false;
            this.clustersDataGridView.ShowRowErrors = false;
            this.toolTip1.SetToolTip(this.clustersDataGridView, resources.GetString("clustersDataGridView.ToolTip"));
            this.clustersDataGridView.VirtualMode = true;
            this.clustersDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.clustersDataGridView_CellDoubleClick);
            this.clustersDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.clustersDataGridView_CellMouseDown);
            this.clustersDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.clustersDataGridView_CellValueNeeded);
            this.clustersDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.clustersDataGridView_ColumnHeaderMouseClick);
            this.clustersDataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.clustersDataGridView_KeyPress);
            this.clustersDataGridView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.clustersDataGridView_PreviewKeyDown);
            // 
            // termImageColumn
            // 
            this.termImageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.termImageColumn, "termImageColumn");
            this.termImageColumn.Image = Cake.DomainReuser.Properties.Resources.cluster16x16;
            this.termImageColumn.Name = "termImageColumn";
            this.termImageColumn.ReadOnly = true;
            // 
            // identifierColumn
            // 
            this.identifierColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.identifierColumn.DataPropertyName = "Id";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.identifierColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.identifierColumn, "identifierColumn");
            this.identifierColumn.Name = "identifierColumn";
            this.identifierColumn.ReadOnly = true;
            // 
            // nameColumn
            // 
            this.nameColumn.DataPropertyName = "Name";
            resources.ApplyResources(this.nameColumn, "nameColumn");
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            // 
            // expressionColumn
            // 
            this.expressionColumn.DataPropertyName = "Expression";
            resources.ApplyResources(this.expressionColumn, "expressionColumn");
            this.expressionColumn.Name = "expressionColumn";
            this.expressionColumn.ReadOnly = true;
            // 
            // clusterContextMenuStrip
            // 
            resources.ApplyResources(this.clusterContextMenuStrip, "clusterContextMenuStrip");
            this.errorProvider1.SetError(this.clusterContextMenuStrip, resources.GetString("clusterContextMenuStrip.Error"));
            this.errorProvider1.SetIconAlignment(this.clusterContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("clusterContextMenuStrip.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.clusterContextMenuStrip, ((int)(resources.GetObject("clusterContextMenuStrip.IconPadding"))));
            this.clusterContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewClusterToolStripMenuItem,
            this.editClusterToolStripMenuItem,
            this.toolStripMenuItem1,
            this.deleteClusterToolStripMenuItem,
            this.duplicateClusterToolStripMenuItem,
            this.toolStripSeparator1,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripMenuItem2,
            this.refreshToolStripMenuItem});
            this.clusterContextMenuStrip.Name = "clusterContextMenuStrip";
            this.toolTip1.SetToolTip(this.clusterContextMenuStrip, resources.GetString("clusterContextMenuStrip.ToolTip"));
            this.clusterContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.clusterContextMenuStrip_Opening);
            // 
            // addNewClusterToolStripMenuItem
            // 
            resources.ApplyResources(this.addNewClusterToolStripMenuItem, "addNewClusterToolStripMenuItem");
            this.addNewClusterToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.Add;
            this.addNewClusterToolStripMenuItem.Name = "addNewClusterToolStripMenuItem";
            this.addNewClusterToolStripMenuItem.Click += new System.EventHandler(this.addNewClusterToolStripMenuItem_Click);
            // 
            // editClusterToolStripMenuItem
            // 
            resources.ApplyResources(this.editClusterToolStripMenuItem, "editClusterToolStripMenuItem");
            this.editClusterToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.cluster16x16;
            this.editClusterToolStripMenuItem.Name = "editClusterToolStripMenuItem";
            this.editClusterToolStripMenuItem.Click += new System.EventHandler(this.editClusterToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // deleteClusterToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteClusterToolStripMenuItem, "deleteClusterToolStripMenuItem");
            this.deleteClusterToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.Delete;
            this.deleteClusterToolStripMenuItem.Name = "deleteClusterToolStripMenuItem";
            this.deleteClusterToolStripMenuItem.Click += new System.EventHandler(this.deleteClusterToolStripMenuItem_Click);
            // 
            // duplicateClusterToolStripMenuItem
            // 
            resources.ApplyResources(this.duplicateClusterToolStripMenuItem, "duplicateClusterToolStripMenuItem");
            this.duplicateClusterToolStripMenuItem.Name = "duplicateClusterToolStripMenuItem";
            this.duplicateClusterToolStripMenuItem.Click += new System.EventHandler(this.duplicateClusterToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // copyRowDataToClipboardToolStripMenuItem
            // 
            resources.ApplyResources(this.copyRowDataToClipboardToolStripMenuItem, "copyRowDataToClipboardToolStripMenuItem");
            this.copyRowDataToClipboardToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.CopyImage;
            this.copyRowDataToClipboardToolStripMenuItem.Name = "copyRowDataToClipboardToolStripMenuItem";
            this.copyRowDataToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyRowDataToClipboardToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // refreshToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Image = Cake.DomainReuser.Properties.Resources.Refresh;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // Clusters
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clusterGroupBox);
            this.Controls.Add(this.clustersFiltersGroupBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.MinimumSize = new System.Drawing.Size(593, 429);
            this.Name = "Clusters";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.clustersFiltersGroupBox.ResumeLayout(false);
            this.clustersFiltersGroupBox.PerformLayout();
            this.clusterGroupBox.ResumeLayout(false);
            this.clusterGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clustersDataGridView)).EndInit();
            this.clusterContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer fields for the controls built in InitializeComponent; nameColumn is also read
        /// at run time for the default sort expression and sort glyph.
        /// </summary>
        private System.Windows.Forms.GroupBox clusterGroupBox;
        private System.Windows.Forms.DataGridView clustersDataGridView;
        private System.Windows.Forms.Label clustersNumberLabel;
        private System.Windows.Forms.ContextMenuStrip clusterContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewClusterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editClusterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteClusterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem duplicateClusterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.GroupBox clustersFiltersGroupBox;
        private System.Windows.Forms.TextBox expressionTextBox;
        private System.Windows.Forms.Label expressionLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.DataGridViewImageColumn termImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn identifierColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn expressionColumn;

        #endregion Component Designer generated code
    }
}
