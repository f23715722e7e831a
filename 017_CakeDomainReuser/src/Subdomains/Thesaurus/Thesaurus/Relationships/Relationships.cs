/*
 * Shows the thesaurus relationships of one selected term in five tabbed views: a grid, a category
 * tree, a diagram and two suggestion lists. Init binds the data store and the suggestion controls,
 * then ChangeTerm stores the term and UpdateUI loads only the tab now showing; a tab switch
 * reloads the newly shown tab the same way. Grid cells are filled on demand from a DataView over
 * the term's relationship table, and the sort state lives in fields so it survives reloads.
 * Relationships are added through a modal relationship window or by dropping a term code on the
 * grid or tree, and deleted from selected grid rows. After such changes the control refreshes
 * itself and, in some cases, raises UpdateRSHP so the host can update its own tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.Base;
using Cake.ThesaurusManager;
using Cake.IConnectionFactory;
using Cake.DomainReuser.BLL;
using Privara.Windows;
using DevExpress.Xpf.Grid;
using TBS.IndexingOutput.DAL;
using Cake.DomainReuser.Properties;
using KnowledgeManager.PL.Extensions;


namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Relationships
{
    public partial class Relationships : KnowledgeManagerBaseUserControl, IThesaurusTermControl
    {
        /// <summary>
        /// Sort state for the grid. It is passed by ref to the shared ColumnHeaderMouseClicked
        /// helper and read again by LoadRsphs when it rebuilds the DataView.
        /// </summary>
        private DataGridViewColumn rshpsCurrentColumn;
        private SortOrder rshpsCurrentSort;
        /// <summary>
        /// A DataView sort string such as "TypeName ASC". It stays empty until the first load, when
        /// LoadRsphs fills in the default.
        /// </summary>
        private string rshpsSortExpresion;
        /// <summary>
        /// Passed by ref to the column-header sort helper alongside the sort fields; nothing else
        /// in this control reads it.
        /// </summary>
        private CAKEElement selectedRshp;
        /// <summary>
        /// The term whose relationships are shown. ChangeTerm sets it, and every loader returns
        /// early or dereferences it, depending on the path.
        /// </summary>
        private KE selectedKE;
        /// <summary>
        /// Relationships of the selected term, taken from the repository. Each category node built
        /// by LoadRshpsTreeListView receives this list.
        /// </summary>
        private List<RSHP> rshps;
        /// <summary>
        /// Categories that actually occur among the selected term's relationships. It is null when
        /// the term has none.
        /// </summary>
        private Dictionary<string, SemanticItem> rootCategories;
        /// <summary>
        /// Every root category from the data store. The tree uses it when the show-all checkbox is
        /// checked.
        /// </summary>
        private Dictionary<string, SemanticItem> allRootCategories;
        /// <summary>
        /// The tree item under the cursor during the last tree DragOver.
        /// </summary>
        private TreeListViewItem selectedNode;
        /// <summary>
        /// The diagram model built the last time the graphical tab was shown.
        /// </summary>
        private PThesaurusDiagram diagram;

        public event MergeTermEventHandler MergeTerm_WithPreview;
        public event UpdateRSHPInTree UpdateRSHP;

        /// <summary>
        /// Returns whether the merge succeeded. It reports through cancel whether the user backed
        /// out, so callers can tell a refusal apart from a failure.
        /// </summary>
        public delegate bool MergeTermEventHandler(KE sourceKE, KE destinationKE, out bool cancel);
        /// <summary>
        /// Raised after a relationship is inserted or deleted, with the two participants, the
        /// semantic and the action. The host uses it to update its own view.
        /// </summary>
        public delegate void UpdateRSHPInTree(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool relationships);
        public event OpenFormTerm OpenForm;
        public event SelectTerm TermSelected;
        public delegate void OpenFormTerm(Term openFormTerm);
        public delegate void SelectTerm(Term term);
        public event RefreshPendingSuggestionsEventHandler OnRefreshPendingSuggestions;
        public delegate void RefreshPendingSuggestionsEventHandler(object sender, SuggestionType suggestionType);


        /// <summary>
        /// The sorted view that the grid rows map onto by index. Grid row n is always
        /// rshpsDataView[n], which the cell, delete and show-participant code rely on.
        /// </summary>
        private DataView rshpsDataView;
        /// <summary>
        /// The term behind the tree item last clicked. It is null when a category node (level 0)
        /// was clicked, so a double-click on a category opens nothing.
        /// </summary>
        private KE selectedKETreeListView;
        /// <summary>
        /// The term resolved from the Int32 code seen in the latest DragOver. The matching DragDrop
        /// handler consumes it; it is not cleared afterwards.
        /// </summary>
        private Term draggedTerm;
        /// <summary>
        /// The effect chosen by the most recent DragOver on the grid or the tree.
        /// </summary>
        private DragDropEffects finalDropEffect;
        /// <summary>
        /// The tree node under the cursor during DragOver. DragDrop uses its role and semantic to
        /// decide the direction and kind of the new relationship.
        /// </summary>
        private RelationshipsTreeListViewItem semanticRelationshipsName;
        /// <summary>
        /// The category nodes currently in the tree, sorted by text. DragDrop searches it to
        /// re-expand the node that received a drop.
        /// </summary>
        private List<RelationshipsTreeListViewItem> relationshipNodes;
        /// <summary>
        /// The WPF collection view returned when loading suggestions. ApplyFiltersInView sets its
        /// Filter.
        /// </summary>
        private ICollectionView mySubstituteView;

        #region Constructor
        /// <summary>
        /// Builds the designer layout and applies the shared grid setup. No data is loaded until
        /// Init runs.
        /// </summary>
        public Relationships()
        {
            InitializeComponent();
            relationshipsDataGridView.InitializeForKnowledgeManager(true);
        }

        /// <summary>
        /// Returns false and loads nothing when base initialisation fails.
        /// OnRefreshPendingSuggestions must already have a handler when this runs, because the
        /// current delegate's Invoke is captured here. Handlers added later to that event are
        /// therefore not forwarded from the suggestions grid.
        /// </summary>
        public bool Init(DataStore dataStore, KE selectedKE)
        {
            bool result = false;
            result = base.Init(dataStore);

            if (result)
            {
                // Setting Checked to true raises CheckedChanged only if the box was unchecked.
                // That would rebuild the tree from whatever cached categories exist at this point.
                showAllRelationshipsTypesCheckBox.Checked = true;

                // The suggestions tab is taken out of the tab control. From then on it can't be
                // selected, so its loading branch in LoadUIOnDemand_DependsOfView is not reached
                // through tab selection.
                relationshipTabControl.TabPages.Remove(suggestionstabPage);

                RelationshipSuggestionsDatagrid.OnRefreshMenuItemClicked += OnRefreshMenuItemClicked;
                RelationshipSuggestionsDatagrid.MustRefreshView += OnRefreshFilteredView;
                RelationshipSuggestionsDatagrid.RefreshPendingSuggestions += OnRefreshPendingSuggestions.Invoke;

                // Hides the splitter inside the hosted WPF grid, leaving only the list visible in
                // this tab.
                RelationshipSuggestionsDatagrid.AnimatedSplitter.Visibility = System.Windows.Visibility.Collapsed;

                // Sets up the suggestions grid for thesaurus suggestions with the same data store.
                // Its rows are loaded later by LoadRelationshipSuggestionDatagrid.
                RelationshipSuggestionsDatagrid.Init(SuggestionType.Thesaurus, false, dataStore, false);

                // Reads selectedKE.Term, so Init requires a non-null selectedKE. The by-term
                // suggestion control starts with the current state of its checkbox.
                relationshipSuggestionsByTerm1.Init(dataStore, selectedKE.Term, showSuggestionsInThesaurusCheckBox.Checked);
                relationshipSuggestionsByTerm1.MergeTerm_WithPreview += frm_MergeTerm_WithPreview;
                // Must come last: it stores the term and loads the visible tab, which needs the
                // data store and the subscriptions set up above.
                ChangeTerm(selectedKE);
            }

            return result;
        }

        #endregion Constructor

        /// <summary>
        /// CellValueNeeded is attached at Load rather than in the designer. Values are served only
        /// once the control is loaded.
        /// </summary>
        private void Relationships_Load(object sender, System.EventArgs e)
        {
            relationshipsDataGridView.CellValueNeeded += rshpsDataGridView_CellValueNeeded;
        }

        /// <summary>
        /// Maps the requested grid column to the DataTable column of the same DataPropertyName and
        /// asks GetResultValue for the text. The image column has no DataPropertyName, so it is
        /// skipped and keeps the designer image. Rows beyond rshpsDataView.Count are ignored.
        /// Errors are logged instead of shown, because this handler runs for every painted cell.
        /// </summary>
        private void rshpsDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < rshpsDataView.Count &&
                    !String.IsNullOrEmpty(relationshipsDataGridView.Columns[e.ColumnIndex].DataPropertyName) &&
                    rshpsDataView.Table.Columns[relationshipsDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null)
                {
                    e.Value = GetResultValue(e.RowIndex, rshpsDataView.Table.Columns[relationshipsDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Hands sorting to the shared helper, which updates the DataView sort and the stored
        /// column, order and expression. The next LoadRsphs keeps the user's choice.
        /// </summary>
        private void relationshipsDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            relationshipsDataGridView.ColumnHeaderMouseClicked(e.ColumnIndex, ref rshpsDataView, "RSHP", ref rshpsCurrentColumn, ref rshpsCurrentSort, this, ref rshpsSortExpresion, ref selectedRshp);
        }

        /// <summary>
        /// Only rebuilds the tree from the cached category dictionaries. It does not query the
        /// repository again.
        /// </summary>
        private void showAllRelationshipsTypesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ChangeCategorizedRelationships();
        }

        /// <summary>
        /// Opens the term only after a Click has picked a term item. Category rows leave
        /// selectedKETreeListView null, so nothing happens for them.
        /// </summary>
        private void relationshipsTreeListView_DoubleClick(object sender, EventArgs e)
        {
            if (selectedKETreeListView != null && OpenForm != null)
            {
                OpenForm.Invoke(selectedKETreeListView.Term);
            }
        }

        /// <summary>
        /// Level 0 items are category nodes; deeper items carry the KE of a related term. The cast
        /// assumes every tree item is a RelationshipsTreeListViewItem.
        /// </summary>
        private void relationshipsTreeListView_Click(object sender, EventArgs e)
        {
            RelationshipsTreeListViewItem treeListViewItem = (RelationshipsTreeListViewItem)relationshipsTreeListView.SelectedItems[0];
            if (treeListViewItem.Level > 0)
            {
                this.selectedKETreeListView = treeListViewItem.SelectedKe;
            }
            else
            {
                this.selectedKETreeListView = null;
            }
        }

        /// <summary>
        /// Wired by the designer to the relationships grid. Double-clicking a row opens the
        /// relationship's other participant.
        /// </summary>
        private void suggestionsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowAnotherParticipant(e);
        }

        /// <summary>
        /// Selects the clicked row first, then uses the lowest selected row index. Because grid
        /// rows map one to one onto rshpsDataView, that index finds the RSHPRow whose
        /// AnotherParticipant is opened. Header double-clicks (row -1) and indexes past RowCount
        /// are ignored. A failure is logged and reported with a warning.
        /// </summary>
        private void ShowAnotherParticipant(DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.RowIndex < relationshipsDataGridView.RowCount)
                {
                    relationshipsDataGridView.SetSelectedRow(e.RowIndex);
                    List<int> rows = relationshipsDataGridView
                        .SelectedRows
                        .Cast<DataGridViewRow>()
                        .OrderBy(gridRow => gridRow.Index)
                        .Select(gridRow => gridRow.Index)
                        .ToList();
                    KE otherParticipant = ((RshpDataSet.RSHPRow)rshpsDataView[rows.First()].Row).AnotherParticipant;

                    if (OpenForm != null)
                    {
                        OpenForm.Invoke(otherParticipant.Term);
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(FindForm(), Resources.CANNOT_EDIT_RELATIONSHIP, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); //No se pueden Editar los datos de la relacion (Editar)
            }
        }

        private void addRelationshipToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRelationship();
        }

        private void deleteRelationshipToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteRelationship();
        }

        /// <summary>
        /// Same lookup as a double-click, but it uses the current selection instead of a clicked
        /// row. With rows 4 and 2 selected, row 2 is used.
        /// </summary>
        private void showTheOtherParticipantToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (relationshipsDataGridView.SelectedRows != null && relationshipsDataGridView.SelectedRows.Count > 0)
                {
                    List<int> rows = relationshipsDataGridView
                        .SelectedRows
                        .Cast<DataGridViewRow>()
                        .OrderBy(gridRow => gridRow.Index)
                        .Select(gridRow => gridRow.Index)
                        .ToList();
                    KE otherParticipant = ((RshpDataSet.RSHPRow)rshpsDataView[rows.First()].Row).AnotherParticipant;

                    if (OpenForm != null)
                    {
                        OpenForm.Invoke(otherParticipant.Term);
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(FindForm(), Resources.CANNOT_EDIT_RELATIONSHIP, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); //No se pueden Editar los datos de la relacion (Editar)
            }
        }

        /// <summary>
        /// Reloads the by-term suggestions with the new checkbox state. The finally block restores
        /// the cursor even when loading throws.
        /// </summary>
        private void showSuggestionsInThesaurusCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                relationshipSuggestionsByTerm1.LoadTermRSHP(showSuggestionsInThesaurusCheckBox.Checked);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Forwards the mouse button and cell to the shared grid helper before the context menu
        /// appears.
        /// </summary>
        private void relationshipsDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            relationshipsDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            relationshipsDataGridView.SelectAll();
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            relationshipsDataGridView.ClearSelection();
        }

        /// <summary>
        /// Copies the selected rows through the grid's own clipboard formatting. Clipboard access
        /// errors (ExternalException) are only logged; other exceptions are not caught here.
        /// </summary>
        private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (relationshipsDataGridView.SelectedRows != null && relationshipsDataGridView.SelectedRows.Count > 0)
                {
                    Clipboard.SetDataObject(relationshipsDataGridView.GetClipboardContent());
                }
            }
            catch (System.Runtime.InteropServices.ExternalException exception)
            {
                LogV15.GetInstance().WriteException(exception);
            }
        }

        /// <summary>
        /// Reloads the grid from the repository, keeping the current sort.
        /// </summary>
        private void refreshRelationshipsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadRsphs();
        }

        /// <summary>
        /// Delete and show-other-participant are disabled when there is no view or it has no rows.
        /// The other items stay enabled.
        /// </summary>
        private void relationshipsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool exist = rshpsDataView != null && rshpsDataView.Count > 0;
            deleteRelationshipToolStripMenuItem.Enabled = exist;
            showTheOtherParticipantToolStripMenuItem.Enabled = exist;
        }

        /// <summary>
        /// Sets RowCount to 0 first so the grid stops asking for cells of the old view before it is
        /// replaced. If no term is selected or the repository returns no table, the grid stays
        /// empty. On the first load the sort defaults to TypeName ascending and the header glyph is
        /// set to match; later loads reuse the stored expression. Exceptions are logged and leave
        /// the grid empty.
        /// </summary>
        private void LoadRsphs()
        {
            try
            {
                this.relationshipsDataGridView.RowCount = 0;

                if (selectedKE != null)
                {
                    RshpDataSet.RSHPDataTable rshpsDataTable = dataStore.Rshps.GetRSHPsForRelationshipsView(selectedKE.Term, dataStore.Vocabulary.ThesaurusRepository.Artifact, null);

                    if (rshpsDataTable != null)
                    {
                        if (String.IsNullOrWhiteSpace(rshpsSortExpresion))
                        {
                            rshpsSortExpresion = this.relationshipTypeColumn.DataPropertyName + " ASC";
                            rshpsCurrentColumn = this.relationshipTypeColumn;
                            rshpsCurrentSort = SortOrder.Ascending;
                            rshpsCurrentColumn.HeaderCell.SortGlyphDirection = rshpsCurrentSort;
                        }
                        // No row filter and only current rows, so rows deleted in the table are
                        // not shown.
                        rshpsDataView = new DataView(rshpsDataTable, String.Empty, rshpsSortExpresion, DataViewRowState.CurrentRows);
                        // Setting RowCount is what makes the grid request cells through
                        // CellValueNeeded.
                        this.relationshipsDataGridView.RowCount = rshpsDataView.Count;
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
            }
        }

        /// <summary>
        /// Returns the TypeName or Member text of view row tableRow. It returns an empty string for
        /// a null cell, any other column, a row past the end, a missing view, or any exception. For
        /// example, a row whose Member is DBNull shows as blank instead of failing.
        /// </summary>
        private string GetResultValue(int tableRow, DataColumn column)
        {
            string columnValue = String.Empty;

            try
            {
                if (this.rshpsDataView != null && column != null && rshpsDataView.Count > tableRow)
                {
                    RshpDataSet.RSHPDataTable rshpDataTable = ((RshpDataSet.RSHPDataTable)rshpsDataView.Table);
                    RshpDataSet.RSHPRow rshpDataRow = ((RshpDataSet.RSHPRow)rshpsDataView[tableRow].Row);

                    if (column == rshpDataTable.TypeNameColumn)
                    {
                        if (!rshpDataRow.IsTypeNameNull())
                        {
                            columnValue = rshpDataRow.TypeName;
                        }
                        else
                        {
                            columnValue = String.Empty;
                        }
                    }
                    else if (column == rshpDataTable.MemberColumn)
                    {
                        if (!rshpDataRow.IsMemberNull())
                        {
                            columnValue = rshpDataRow.Member;
                        }
                        else
                        {
                            columnValue = String.Empty;
                        }
                    }
                    else
                    {
                        columnValue = String.Empty;
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
            }

            return columnValue;
        }

        /// <summary>
        /// Fetches the term's relationships and both category sets, then builds the tree from one
        /// set according to the show-all checkbox. When the term has no relationships, rshps
        /// becomes empty and rootCategories null. The tree is then rebuilt from the cached
        /// categories: in show-all mode it lists the allRootCategories of an earlier load, if any,
        /// with no relationships under them.
        /// </summary>
        private void LoadRsphsTreeListView()
        {
            if (selectedKE != null)
            {
                CakeIntegerDictionary<RSHP> dRshps = this.dataStore.Vocabulary.ThesaurusRepository.GetRSHPs(this.selectedKE.Term);

                if (dRshps != null && dRshps.Count > 0)
                {
                    this.rshps = dRshps.Values.ToList();
                    this.rootCategories = this.dataStore.Rshps.GetRootCategories(this.rshps, this.selectedKE.Term);
                    allRootCategories = dataStore.Rshps.GetAllRootCategories();
                    if (showAllRelationshipsTypesCheckBox.Checked)
                    {
                        LoadRshpsTreeListView(allRootCategories, this.selectedKE.Term);
                    }
                    else
                    {
                        LoadRshpsTreeListView(rootCategories, this.selectedKE.Term);
                    }
                }
                else
                {
                    this.rshps = new List<RSHP>();
                    this.rootCategories = null;
                    ChangeCategorizedRelationships();
                }
            }
        }

        /// <summary>
        /// Always clears the tree, then adds one node per category. Each node gets the full
        /// relationship list and the term, so the node decides which relationships it shows. Nodes
        /// are ordered by their display text. When semantics is null or empty the tree stays empty
        /// and relationshipNodes keeps its previous list.
        /// </summary>
        private void LoadRshpsTreeListView(Dictionary<string, SemanticItem> semantics, Term term)
        {
            if (this.relationshipsTreeListView != null && this.relationshipsTreeListView.Items != null)
            {
                this.relationshipsTreeListView.Items.Clear();
            }

            if (semantics != null && semantics.Count > 0)
            {
                this.relationshipNodes = new List<RelationshipsTreeListViewItem>();

                foreach (KeyValuePair<string, SemanticItem> item in semantics)
                {
                    this.relationshipNodes.Add(new RelationshipsTreeListViewItem(item.Key, item.Value, this.rshps, term));
                }

                relationshipNodes = relationshipNodes
                    .Cast<RelationshipsTreeListViewItem>()
                    .OrderBy(relationshipNode => relationshipNode.Text)
                    .ToList();

                if (relationshipsTreeListView != null)
                {
                    foreach (RelationshipsTreeListViewItem relationshipNode in this.relationshipNodes)
                    {
                        this.relationshipsTreeListView.Items.Add(relationshipNode);
                    }
                }
            }
        }

        #region UI Method

        /// <summary>
        /// Opens the modal relationship window for the selected term, with merge requests passed on
        /// through this control's event. Only a true dialog result refreshes the view and raises
        /// UpdateRSHP as an Insert, with the source, destination and semantic chosen in the window.
        /// A cancelled or closed window changes nothing here.
        /// </summary>
        private void AddRelationship()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                bool? dialogResult = false;
                var RelationshipForm = new KnowledgeManager.PL.Thesaurus.RelationshipEdition.RelationshipWindow();
                RelationshipForm.MergeTerm_WithPreview += frm_MergeTerm_WithPreview;
                RelationshipForm.SetOwner(FindForm());
                RelationshipForm.Init(dataStore, selectedKE.Term);
                dialogResult = RelationshipForm.ShowDialog();

                if (dialogResult == true)
                {
                    UpdateUI();
                    if (UpdateRSHP != null) { UpdateRSHP.Invoke(RelationshipForm.SourceKE, RelationshipForm.DestinationKE, RelationshipForm.SelectedSemantic, ActionForRelationships.Insert, true); }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(FindForm(), Resources.CANNOT_INSERT_RELATIONSHIP, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Relays a merge request from a child window to this control's subscriber. With no
        /// subscriber it returns false and cancel stays false.
        /// </summary>
        private bool frm_MergeTerm_WithPreview(KE sourceKE, KE destinationKE, out bool cancel)
        {
            bool successed = false;
            cancel = false;

            if (this.MergeTerm_WithPreview != null)
            {
                successed = this.MergeTerm_WithPreview.Invoke(sourceKE, destinationKE, out cancel);
            }
            return successed;
        }

        /// <summary>
        /// Asks for confirmation, with No as the default, then deletes the RSHP behind each
        /// selected row in ascending row order. The progress bar advances once per row, so three
        /// rows give three steps. For a kind other than equivalence or association, the secondary
        /// term is also removed when none of its remaining relationships has such a kind.
        /// UpdateRSHP is raised once at the end, and only if the last deleted kind is the
        /// root-terms semantic. It then uses primary and secondary from that last row.
        /// </summary>
        private void DeleteRelationship()
        {
            bool iterate = false;

            try
            {
                if (relationshipsDataGridView.SelectedRows != null && relationshipsDataGridView.SelectedRows.Count > 0)
                {
                    // The dialog has no owner window, unlike the other messages here. Answering No
                    // ends the method without any change.
                    if (MessageBox.Show(Cake.ThesaurusLibrary.My.Resources.Resources.REMOVE_RSHP, Cake.ThesaurusLibrary.My.Resources.Resources.MESSAGE_INFORMATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        Cursor = Cursors.WaitCursor;

                        List<int> rows = relationshipsDataGridView
                        .SelectedRows
                        .Cast<DataGridViewRow>()
                        .OrderBy(gridRow => gridRow.Index)
                        .Select(gridRow => gridRow.Index)
                        .ToList();

                        if (rows != null && rows.Count > 0)
                        {
                            iterate = true;
                            int i = 0;
                            RSHP rshp = null;
                            KE primary = null;
                            KE secondary = null;
                            SemanticItem kind = null;
                            string rshpType = null;

                            // Sized to the number of selected rows; each pass through the loop
                            // advances it once.
                            base.InitProgressNeeded_Internal(rows.Count);
                            while (iterate && i < rows.Count)
                            {
                                rshp = ((RshpDataSet.RSHPRow)rshpsDataView[rows[i]].Row).Rshp;
                                rshpType = ((RshpDataSet.RSHPRow)rshpsDataView[rows[i]].Row).TypeName;
                                kind = rshp.Kind;

                                // The RSHP is expected to have at least two KEs. The first is
                                // treated as the primary participant and the second as the
                                // secondary.
                                primary = rshp.KEs[0];
                                secondary = rshp.KEs[1];
                                Term primaryTerm = primary.Term;
                                Term secondaryTerm = secondary.Term;

                                // The terms are captured before the delete, so they can still be
                                // used to look up the primary KE and check the secondary's
                                // remaining relationships afterwards.
                                dataStore.Vocabulary.ThesaurusRepository.RSHP_Delete(rshp, true);

                                // Looks the primary KE up again from its term after the delete.
                                // This KE is what UpdateRSHP receives.
                                primary = primaryTerm.GetKEWithTermInConceptOrder_2();

                                if (kind != engine.Semantics_EquivalenceType && kind != engine.Semantics_AssociationType)
                                {
                                    //Comprobar si tiene relaciones diferentes a equivalencia y asociación
                                    bool eliminaTermino = true;

                                    IEnumerable<RSHP> dRshpsList = null;
                                    // Reads the secondary term's relationships after the delete,
                                    // so the deleted RSHP no longer counts. If only equivalence or
                                    // association links remain, the term is removed.
                                    CakeIntegerDictionary<RSHP> dRshps = this.dataStore.Vocabulary.ThesaurusRepository.GetRSHPs(secondaryTerm);

                                    if (dRshps != null && dRshps.Count > 0)
                                    {
                                        dRshpsList = dRshps.Values;
                                    }

                                    if (dRshpsList != null)
                                    {
                                        foreach (RSHP relation in dRshpsList)
                                        {
                                            if (relation.Kind != engine.Semantics_EquivalenceType && relation.Kind != engine.Semantics_AssociationType)
                                            {
                                                eliminaTermino = false;
                                                break;
                                            }
                                        }
                                    }

                                    if (eliminaTermino == true)
                                    {
                                        dataStore.Vocabulary.ThesaurusRepository.Term_Remove(secondaryTerm);
                                    }

                                    // For hierarchical kinds the event's second argument becomes
                                    // the refreshed primary KE, or null when none was found. For
                                    // equivalence and association it keeps the original second KE.
                                    if (primary != null)
                                    {
                                        secondary = primary;
                                    }
                                    else
                                    {
                                        secondary = null;
                                    }
                                }

                                if (iterate)
                                {
                                    i++;
                                    base.NextProgressBarValueNeeded_Internal();
                                }
                            }

                            if (UpdateRSHP != null && kind == this.dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms)
                            {
                                UpdateRSHP.Invoke(primary, secondary, kind, ActionForRelationships.Delete, true);
                            }
                            // Reloads whichever tab is showing, after the event so the host and
                            // this control reflect the same state.
                            UpdateUI();

                            base.FinalizeProgressBarValueNeeded_Internal();
                            Cursor = Cursors.Default;
                        }
                    }
                }
                else
                {
                    // Reached when nothing is selected: the user is told to pick a relationship.
                    MessageBox.Show(FindForm(), Resources.SELECT_RELATIONSHIP, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); //Debe seleccionar la relacion a eliminar
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(FindForm(), Resources.CANNOT_DELETE_RELATIONSHIP, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning); //No se puede eliminar la relacion
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion UI Method

        #region IThesaurusTermControl Members

        /// <summary>
        /// Stores the new term and reloads only the visible tab. The other tabs load when they are
        /// selected.
        /// </summary>
        public void ChangeTerm(KE selectedKE)
        {
            this.selectedKE = selectedKE;
            UpdateUI();
        }

        /// <summary>
        /// Does nothing until a term is set. Load errors are logged, not shown, so a failed refresh
        /// leaves the previous contents visible.
        /// </summary>
        public void UpdateUI()
        {
            try
            {
                if (selectedKE != null)
                {
                    LoadUIOnDemand_DependsOfView();
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
            }
        }

        /// <summary>
        /// Replaces all of this control's children with newUserControl, sized to the current bounds
        /// and docked to fill. Layout is suspended so clearing and adding happen in one layout
        /// pass.
        /// </summary>
        private void ChangeOption(Button optionButton, UserControl newUserControl)
        {
            bool successed = false;
            try
            {
                Cursor = Cursors.WaitCursor;
                newUserControl.Size = new Size(this.Width, this.Height);
                this.SuspendLayout();
                this.Controls.FastClear();
                newUserControl.Invalidate();
                newUserControl.Refresh();
                newUserControl.Dock = DockStyle.Fill;
                this.Controls.Add(newUserControl);
                this.ResumeLayout();
                successed = true;
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                successed = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the tree from the cached dictionaries, choosing the set by the checkbox. When
        /// the chosen set is null or empty the tree is left cleared. Building nodes reads
        /// selectedKE.Term, so a term must be set whenever the cached set has entries.
        /// </summary>
        private void ChangeCategorizedRelationships()
        {
            {
                if (showAllRelationshipsTypesCheckBox.Checked)
                {
                    this.relationshipsTreeListView.Items.Clear();
                    if (allRootCategories != null && allRootCategories.Count > 0)
                    {
                        LoadRshpsTreeListView(allRootCategories, this.selectedKE.Term);
                    }
                }
                else
                {
                    this.relationshipsTreeListView.Items.Clear();
                    if (rootCategories != null && rootCategories.Count > 0)
                    {
                        LoadRshpsTreeListView(rootCategories, this.selectedKE.Term);
                    }
                }
            }
        }

        /// <summary>
        /// Loads every engine suggestion into the WPF grid, newest creation date first, then
        /// narrows the view to the selected term. Errors are logged and the cursor is always
        /// restored.
        /// </summary>
        private void LoadRelationshipSuggestionDatagrid()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.mySubstituteView = RelationshipSuggestionsDatagrid.SuggestionsDataGridWPF
                    .LoadDatasInDatagrid(dataStore.Engine.Suggestions.ObservableCollection,
                    RelationshipSuggestionsDatagrid.CreationDateColumn.SortMemberPath,
                    System.ComponentModel.ListSortDirection.Descending);
                ApplyFiltersInView();
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Installs a filter on the suggestion view. A suggestion passes when its Term1 or its
        /// Term2 has the selected term's InternalCode. For example, with the selected code 7, a
        /// suggestion with Term1 42 and Term2 7 passes. The counter is captured by the filter and
        /// grows each time the view evaluates a passing item.
        /// </summary>
        private int ApplyFiltersInView()
        {
            var count = 0;
            if (mySubstituteView != null)
            {
                bool success = false;
                // Both filters hold the same term, so the selected term may appear on either side
                // of a suggestion.
                var term1Filter = selectedKE.Term;
                var term2Filter = selectedKE.Term;

                mySubstituteView.Filter = obj =>
                {
                    var suggestion = obj as Cake.Engine.Suggestion;
                    // Only thesaurus suggestions pass: the byte Type is compared with the enum's int value.
                    if (suggestion != null && suggestion.Type == (int)SuggestionType.Thesaurus)
                    {
                        // Terms are compared by InternalCode, not by reference, so different Term
                        // instances of the same entry still match.
                        success = ((term1Filter != null && suggestion.Term1 != null && term1Filter.InternalCode == suggestion.Term1.InternalCode) || (term2Filter != null && suggestion.Term2 != null && term2Filter.InternalCode == suggestion.Term2.InternalCode));
                        if (success)
                        {
                            count++;
                            return true;
                        }
                        return false;
                    }
                    return false;
                };
            }
            return count;
        }

        private void OnRefreshFilteredView(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting the filter again makes the collection view re-evaluate every item against the
        /// current term.
        /// </summary>
        private void OnRefreshMenuItemClicked(object sender, EventArgs e)
        {
            ApplyFiltersInView();
        }

        /// <summary>
        /// Converts the screen drop point to tree coordinates and remembers the node under it for
        /// DragDrop. A Move effect is accepted only when a term is selected, the node has a
        /// Semantic, and the data carries an Int32. That Int32 is read as a term code and resolved
        /// through the engine. Anything else shows No drop. Exceptions are logged and shown to the
        /// user.
        /// </summary>
        private void relationshipsTreeListView_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                Point dragPoint = new Point(e.X, e.Y);

                dragPoint = this.relationshipsTreeListView.PointToClient(dragPoint);

                this.selectedNode = this.relationshipsTreeListView.GetItemAt(dragPoint);
                this.semanticRelationshipsName = (RelationshipsTreeListViewItem)this.selectedNode;

                if (this.selectedKE != null && this.semanticRelationshipsName != null && this.semanticRelationshipsName.Semantic != null)
                {
                    if (e.Data.GetDataPresent(typeof(Int32)))
                    {
                        e.Effect = DragDropEffects.Move;
                        this.draggedTerm = this.engine.TermFromCode((Int32)e.Data.GetData(typeof(Int32)));
                        finalDropEffect = e.Effect;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        finalDropEffect = e.Effect;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                    finalDropEffect = e.Effect;
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(exception.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds a relationship between the selected term and the dragged term. On a role-A node
        /// the dragged term comes first; otherwise the selected term does. A node with the
        /// root-terms semantic creates that relationship in role order. Any other node creates an
        /// association with the selected term first, whatever the role. Both use the selected KE's
        /// Value1 and Value2.
        /// </summary>
        private void relationshipsTreeListView_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                Term term1Relationship = null;
                Term term2Relationship = null;
                SemanticItem semanticSelected = null;
                RSHP rshp = null;

                if (this.semanticRelationshipsName != null && this.selectedKE != null)
                {
                    if (this.semanticRelationshipsName.IsRoleA())
                    {
                        term1Relationship = this.draggedTerm;
                        term2Relationship = this.selectedKE.Term;
                    }
                    else
                    {
                        term1Relationship = this.selectedKE.Term;
                        term2Relationship = this.draggedTerm;
                    }

                    if (term1Relationship != null && term2Relationship != null)
                    {
                        if (this.semanticRelationshipsName.Semantic == this.dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms)
                        {
                            rshp = this.dataStore.Vocabulary.ThesaurusRepository.RSHP_Add(this.semanticRelationshipsName.Semantic, null, 0, term1Relationship, term2Relationship, false, this.selectedKE.Value1.ToString(), this.selectedKE.Value2.ToString(), null, false, false, TaskType.NoTask, false, false, false, false);
                            semanticSelected = this.semanticRelationshipsName.Semantic;
                        }
                        else
                        {
                            rshp = this.dataStore.Vocabulary.ThesaurusRepository.RSHP_Add(engine.Semantics_AssociationType, null, 0, this.selectedKE.Term, this.draggedTerm, false, this.selectedKE.Value1.ToString(), this.selectedKE.Value2.ToString(), null, false, false, TaskType.NoTask, false, false, false, false);
                            semanticSelected = engine.Semantics_AssociationType;
                        }
                    }

                    // Runs even if no relationship was created, for example when draggedTerm is
                    // null.
                    UpdateUI();

                    // The host is told only about root-terms insertions where the selected term is
                    // first. The two KEs are matched to the terms by InternalCode, so their order
                    // in rshp.KEs does not matter.
                    if (UpdateRSHP != null && semanticSelected == this.dataStore.Vocabulary.ThesaurusRepository.SemanticRootsTerms && !this.semanticRelationshipsName.IsRoleA() && rshp != null && rshp.KEs != null)
                    {
                        KE primary = null;
                        KE secondary = null;

                        foreach (KE ke in rshp.KEs)
                        {
                            if (ke.InternalCode == term1Relationship.InternalCode)
                            {
                                primary = ke;
                            }
                            else if (ke.InternalCode == term2Relationship.InternalCode)
                            {
                                secondary = ke;
                            }
                        }

                        UpdateRSHP.Invoke(primary, secondary, semanticSelected, ActionForRelationships.Insert, true);
                    }

                    // term1Relationship is the dragged term for role A and the selected term
                    // otherwise. That term is passed to subscribers.
                    if (TermSelected != null && term1Relationship != null)
                    {
                        TermSelected.Invoke(term1Relationship);
                    }

                    // The tree may have been rebuilt by UpdateUI, so the node is found again by
                    // Category in the new list before it is expanded. That keeps the node with the
                    // drop open.
                    if (this.relationshipNodes != null && semanticRelationshipsName != null)
                    {
                        semanticRelationshipsName = this.relationshipNodes
                        .Cast<RelationshipsTreeListViewItem>()
                        .Where(relationshipItem => relationshipItem.Category == semanticRelationshipsName.Category)
                        .FirstOrDefault();

                        if (semanticRelationshipsName != null)
                        {
                            semanticRelationshipsName.IsExpanded = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(exception.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The grid accepts any Int32 term code while a term is selected, without a per-row target.
        /// The resolved term is kept in draggedTerm for the drop.
        /// </summary>
        private void relationshipsDataGridView_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                if (this.selectedKE != null)
                {
                    if (e.Data.GetDataPresent(typeof(Int32)))
                    {
                        e.Effect = DragDropEffects.Move;
                        this.draggedTerm = this.engine.TermFromCode((Int32)e.Data.GetData(typeof(Int32)));
                        finalDropEffect = e.Effect;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        finalDropEffect = e.Effect;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                    finalDropEffect = e.Effect;
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(exception.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the relationship window pre-filled with the selected term and the dragged term. It
        /// refreshes and raises UpdateRSHP as an Insert only when the dialog returns true. With no
        /// dragged term nothing opens.
        /// </summary>
        private void relationshipsDataGridView_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (this.draggedTerm != null)
                {
                    this.Cursor = Cursors.WaitCursor;

                    bool? dialogResult = false;
                    var RelationshipForm = new KnowledgeManager.PL.Thesaurus.RelationshipEdition.RelationshipWindow();
                    RelationshipForm.MergeTerm_WithPreview += frm_MergeTerm_WithPreview;
                    RelationshipForm.Init(dataStore, selectedKE.Term, this.draggedTerm);
                    RelationshipForm.SetOwner(FindForm());
                    dialogResult = RelationshipForm.ShowDialog();

                    if (dialogResult == true)
                    {
                        UpdateUI();
                        if (UpdateRSHP != null) { UpdateRSHP.Invoke(RelationshipForm.SourceKE, RelationshipForm.DestinationKE, RelationshipForm.SelectedSemantic, ActionForRelationships.Insert, true); }
                    }
                }
            }
            catch (Exception exception)
            {
                LogV15.GetInstance().WriteException(exception);
                MessageBox.Show(exception.Message, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Empties the grid and the tree and clears the by-term suggestions. It also sets the tree,
        /// diagram and suggestion-grid fields to null; nothing in this control recreates them.
        /// </summary>
        public void ClearContents()
        {
            if (relationshipsDataGridView != null)
            {
                relationshipsDataGridView.RowCount = 0;
            }

            if (relationshipsTreeListView != null)
            {
                relationshipsTreeListView.Clear();
                relationshipsTreeListView = null;
            }

            if (this.ucThesaurusDiagram1 != null)
            {
                this.ucThesaurusDiagram1 = null;
            }

            if (this.RelationshipSuggestionsDatagrid != null)
            {
                this.RelationshipSuggestionsDatagrid = null;
            }

            if (this.relationshipSuggestionsByTerm1 != null)
            {
                this.relationshipSuggestionsByTerm1.ClearContents();
            }
        }

        public void CheckModificationsInSelectedTerm()
        {

        }

        /// <summary>
        /// A tab switch loads only the tab being shown, so hidden tabs never query the repository.
        /// </summary>
        private void relationshipTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LoadUIOnDemand_DependsOfView();
        }

        /// <summary>
        /// Picks the loader for the visible tab. Every branch except the grid branch reads
        /// selectedKE.Term, so a term must be set before those tabs are shown.
        /// </summary>
        private void LoadUIOnDemand_DependsOfView()
        {
            if (this.relationshipTabControl.SelectedTab == this.allRelationshipsTabPage)
            {
                LoadRsphs();
            }
            else if (relationshipTabControl.SelectedTab == indexerSuggestionsTagPage)
            {
                this.relationshipSuggestionsByTerm1.UpdateUI(this.selectedKE.Term);
            }
            else if (this.relationshipTabControl.SelectedTab == this.categoryTabPage)
            {
                LoadRsphsTreeListView();
            }
            else if (this.relationshipTabControl.SelectedTab == this.graphicalTabPage)
            {
                // A new diagram is built for the current term each time the tab is shown, with
                // relationship-type labels turned off.
                this.diagram = new PThesaurusDiagram(this.indexer, this.dataStore.Vocabulary.ThesaurusRepository.Artifact, this.selectedKE.Term, true, true, true, true, false);
                diagram.ShowRSHPType = false;
                ucThesaurusDiagram ucThesaurusDiagram = new ucThesaurusDiagram(diagram);
                ucThesaurusDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
                // The page's previous children are removed, including the designer's diagram
                // control on the first visit, so only the new diagram is hosted.
                graphicalTabPage.Controls.Clear();
                graphicalTabPage.Controls.Add(ucThesaurusDiagram);
            }
            else if (this.relationshipTabControl.SelectedTab == this.suggestionstabPage)
            {
                LoadRelationshipSuggestionDatagrid();
            }
        }
    }
}
