/*
 * Lets the user pick one artifact type from a grid filled from the data store and return it
 * through Type when the dialog closes with OK. Init loads the types and can run a first search.
 * Search asks the data store for rows matching the filter text and the deletion flag, wraps them
 * in a sorted DataView and sets the grid's RowCount; cells are then filled on demand by
 * CellValueNeeded through GetResultValue. Header clicks re-sort that view through a grid extension
 * that updates the shared column, order and sort-expression fields. Accept keeps the first
 * selected row's artifact type and sets the result to OK.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Indexer.PatternsTree;
using Cake.Utilities;
using KnowledgeManager.PL.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cake.DomainReuser.Configuration.Configuration.ArtifactTypes {
	public class SelectArtifactType : CakeElementSelectorForm {
        #region members

        private ArtifactTypesDataSet.ARTIFACT_TYPEDataTable artifactTypesDataTable;
        /// <summary>
        /// Rebuilt by each Search. Grid row indexes map straight onto its row positions, and it is
        /// null until the first Search runs.
        /// </summary>
        private DataView artifactTypesDataView;

        /// <summary>
        /// Returns only what Accept stored in artifactType, cast to the engine type.
        /// </summary>
        public Cake.Engine.ArtifactType Type {
            get { return (Cake.Engine.ArtifactType)artifactType; }
        }

        /// <summary>
        /// Set to the name column, ascending, on the first Search; header clicks then update both
        /// fields by ref.
        /// </summary>
        private DataGridViewColumn currentColumn = null;
        private SortOrder currentSort;

        /// <summary>
        /// For example "NAME ASC" after the first Search. It is kept between searches, so a new
        /// result set keeps the order the user chose.
        /// </summary>
        private string resultSortExpression = null;
        /// <summary>
        /// Read in Init from the label's designer text before Refresh overwrites the label; Refresh
        /// then uses it as the format string for the row count.
        /// </summary>
        private string numArtifactTypesItemsFormat = null;

        /// <summary>
        /// Set by Accept, and also passed by ref to the sort extension.
        /// </summary>
        private CAKEElement artifactType = null;
		#endregion members

		#region construction functions
		public SelectArtifactType() {

            InitializeComponent();

            artifactTypesDataGridView.InitializeForKnowledgeManager(true);

            // InitializeComponent must run first, because the group box, grid and label passed
            // here are created there.
            LoadDefaultDataGridViewHeightAndNumEntitiesLabelPosition(artifactTypeGroupBox, artifactTypesDataGridView, artifactTypeNumberLabel);
		}
		#endregion

		#region exposed functions
		/// <summary>
		/// Performs initialization of this window.
		/// </summary>
		public bool Init(DataStore dataStore, bool showDeletions, bool loadDatagrid = false) {
            // If the base Init fails, nothing else is set and false is returned.
            bool result = base.Init(dataStore);

            if (result) {
                this.showDeletions = showDeletions;

                artifactTypesDataTable = dataStore.ArtifactTypes.GetTypes();
                numArtifactTypesItemsFormat = artifactTypeNumberLabel.Text;

                // An empty filter here; the Refresh menu item passes null instead.
                if (loadDatagrid) Search(string.Empty);

                // Calls this class's private Refresh, which hides Control.Refresh, so the count
                // label and deletion notice are updated.
                Refresh();
            }
            return result;
		}
		#endregion exposed functions

        #region events
        private void selectArtifactTypesButton_Click(object sender, EventArgs e) {
			Search(artifactTypeTextBox.Text);
		}

		private void artifactTypesDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
			try {
				// Skips header cells (index -1), rows past the current view, columns without a
				// DataPropertyName (such as the image column) and property names not in the table.
				// Any error is logged and the cursor reset, so one bad cell does not break
				// painting.
				if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < artifactTypesDataView.Count && !string.IsNullOrEmpty(artifactTypesDataGridView.Columns[e.ColumnIndex].DataPropertyName) && artifactTypesDataView.Table.Columns[artifactTypesDataGridView.Columns[e.ColumnIndex].DataPropertyName] != null) {
					e.Value = GetResultValue(e.RowIndex, artifactTypesDataView.Table.Columns[artifactTypesDataGridView.Columns[e.ColumnIndex].DataPropertyName]);
				}
			}
			catch (Exception ex) {
				LogV15.GetInstance().WriteException(ex);
				Cursor = Cursors.Default;
			}
		}

		private void artifactTypesDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			SortDataGrid(e.ColumnIndex);
		}

		private void cancelButton_Click(object sender, EventArgs e) {
			Cancel();
		}

		private void okButton_Click(object sender, EventArgs e) {
			Accept();
		}

		private void artifactTypesDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			try {
				// Ignores the header row (index -1). The row is selected first so that Accept sees
				// it, making a double-click act like OK.
				if (0 <= e.RowIndex && e.RowIndex < artifactTypesDataGridView.RowCount) {
					artifactTypesDataGridView.SetSelectedRow(e.RowIndex);
					Accept();
				}
			}
			catch (Exception ex) {
                LogV15.GetInstance().WriteException(ex);
				MessageBox.Show(this.FindForm(), Resources.CANNOT_SELECT_ARTIFACT_TYPE, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void artifactTypesDataGridView_KeyPress(object sender, KeyPressEventArgs e) {
			// refresh grid based on key press
			if (e.KeyChar != '\r') {
				// Enter is left out here. Any other character goes to SetSelectedInDataGridView
				// with the current view.
				artifactTypesDataGridView.SetSelectedInDataGridView(artifactTypesDataView, 0, e.KeyChar);
			}
		}

		private void artifactTypeTextBox_KeyPress(object sender, KeyPressEventArgs e) {
			// refresh grid if <Enter> is pressed
			if (e.KeyChar == '\r') {
				Search(artifactTypeTextBox.Text);
			}
		}

		private void artifactTypesDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
			artifactTypesDataGridView.CheckRightClickWithSelection(e.Button, e.RowIndex, e.ColumnIndex);
		}

		private void artifactTypesDataGridView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
			if (e.KeyCode == Keys.F2)
				EditArtifactType();
		}
        #endregion events

		#region context menu events
		private void artifactTypeContextMenuStrip_Opening(object sender, CancelEventArgs e) {
			// check available operations
			Boolean enabled = artifactTypesDataGridView.SelectedRows != null && artifactTypesDataGridView.SelectedRows.Count > 0;
			editArtifactTypeToolStripMenuItem.Enabled = enabled;
			selectAlltoolStripMenuItem.Available = artifactTypesDataGridView.MultiSelect;
		}

		private void addNewArtifactTypeToolStripMenuItem_Click(object sender, EventArgs e) {
			AddArtifactType();
		}

		private void editArtifactTypeToolStripMenuItem_Click(object sender, EventArgs e) {
			EditArtifactType();
		}

		private void selectAlltoolStripMenuItem_Click(object sender, EventArgs e) {
			artifactTypesDataGridView.SelectAll();
		}

		private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e) {
			artifactTypesDataGridView.ClearSelection();
		}

		private void copyRowDataToClipboardToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				// there is not selected row
				if (artifactTypesDataGridView.SelectedRows == null || artifactTypesDataGridView.SelectedRows.Count <= 0)
					return;

				// put selected rows to clipboard
				Clipboard.SetDataObject(artifactTypesDataGridView.GetClipboardContent());
			}
			catch (ExternalException ex) {
				LogV15.GetInstance().WriteException(ex);
			}
		}

		private void refreshToolStripMenuItem_Click(object sender, EventArgs e) {
			// The filter box is cleared so that it matches the unfiltered result shown.
			artifactTypeTextBox.Text = string.Empty;
			Search(null); //must be null otherwise will not return all section if it exists 
		}

		#endregion  context menu events

		#region private functions
		private bool Search(string type) {
			bool result = false;
            try {

                // RowCount is cleared before the table and view are replaced, so the grid asks for
                // no cells from a stale view.
                artifactTypesDataGridView.RowCount = 0;

				//get the rows from the dataTable...
				artifactTypesDataTable = dataStore.ArtifactTypes.GetTypes(type, showDeletions);

				// When the data store returns null, the old view stays but the grid remains empty,
				// and false is returned.
				if (artifactTypesDataTable != null) {
					// set default sort expression and column
					if (string.IsNullOrEmpty(resultSortExpression)) {
                        resultSortExpression = artifactTypeColumn.DataPropertyName + " ASC";
						currentColumn = artifactTypeColumn;
						currentSort = SortOrder.Ascending;

						currentColumn.HeaderCell.SortGlyphDirection = currentSort;
					}

					// create new data view using the results
					artifactTypesDataView = new DataView(artifactTypesDataTable, string.Empty, resultSortExpression, DataViewRowState.CurrentRows);

					// The grid shows exactly as many rows as the view, so a grid index is also a
					// view position.
					artifactTypesDataGridView.RowCount = artifactTypesDataView.Count;
					if (artifactTypesDataView.Count != 0) {
						artifactTypesDataGridView.Focus();
					}
					result = true;
				}

				Refresh();

			}
			catch (Exception ex) {
                // On any error the method logs it, resets the cursor and returns false.
                LogV15.GetInstance().WriteException(ex);   
				Cursor = Cursors.Default;
				result = false;
			}
			return result;
		}

		private void Refresh() {
			base.Refresh();

			//set number label
			artifactTypeNumberLabel.Text = string.Format(numArtifactTypesItemsFormat, artifactTypesDataGridView.RowCount.ToCounterFormattedLabel());
            // The notice is shown whenever deleted types are hidden.
            showingOnlyNonDeletionMessageLabel.Visible = !showDeletions;

            ResizeDataGridViewAndRelocateNumEntitiesLabelPosition(artifactTypeGroupBox, artifactTypesDataGridView, artifactTypeNumberLabel);
		}

		private string GetResultValue(int tableRow, DataColumn column) {
			string result = string.Empty;

            ArtifactTypesDataSet.ARTIFACT_TYPEDataTable artifactTypes = (ArtifactTypesDataSet.ARTIFACT_TYPEDataTable) artifactTypesDataView.Table;
            // The row is read before the guard below. For example, tableRow 3 is the fourth row of
            // the view in its current sort order.
            ArtifactTypesDataSet.ARTIFACT_TYPERow artifactTypeRow = (ArtifactTypesDataSet.ARTIFACT_TYPERow)artifactTypesDataView[tableRow].Row;

            if (artifactTypesDataView != null && column != null && artifactTypesDataView.Count > tableRow) { 
				// Only the NAME column yields text, from the row's Artifact_Types object; a null
				// value or any other column gives an empty string.
				if (column == artifactTypes.NAMEColumn) {
                    if (artifactTypeRow.IsArtifact_TypesNull())
                        result = string.Empty;
                    else
                        result = artifactTypeRow.Artifact_Types.Name;
                }
            }

			return result;
		}

		private void SortDataGrid(int columnIndex) {
			// The view, sort column, order, expression and artifactType are passed by ref so the
			// extension can replace or update them.
			bool columnChanged = artifactTypesDataGridView.ColumnHeaderMouseClicked(
								columnIndex,
								ref artifactTypesDataView,
								"NAME",
								ref currentColumn,
								ref currentSort,
								this,
								ref resultSortExpression,
								ref artifactType);
		}

		private void Accept() {
			if (artifactTypesDataGridView.SelectedRows.Count == 0) {
				MessageBox.Show(this.FindForm(), Resources.NO_ARTIFACT_TYPE_SELECTED, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Selected indexes are sorted ascending, so if several rows are selected the topmost
			// one is returned.
			var selectedRows = (from DataGridViewRow gridRow in artifactTypesDataGridView.SelectedRows orderby (gridRow.Index) select gridRow.Index).ToList();

			artifactType = ((ArtifactTypesDataSet.ARTIFACT_TYPERow)artifactTypesDataView[selectedRows.First()].Row).Artifact_Types;
			// Setting DialogResult on a modal form closes it.
			DialogResult = DialogResult.OK;
		}

		private void Cancel() {
			// The designer also gives cancelButton DialogResult.Cancel and makes it the form's
			// CancelButton, so Escape closes the form the same way.
			DialogResult = DialogResult.Cancel;
		}

		private void AddArtifactType() {
            // Opens a new ArtifactType dialog modally. No Search runs afterwards, so the grid
            // shows changes only after the next search or refresh.
            ArtifactType dlg = new ArtifactType();
            dlg.ShowDialog();
        }

		private void EditArtifactType() {
            // Same as AddArtifactType: a new dialog with nothing from the selected row passed in.
            ArtifactType dlg = new ArtifactType();
            dlg.ShowDialog();
        }

        #endregion private functions

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
			// Disposes the designer container, which owns the context menu, then lets the base
			// form dispose the rest.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: builds the controls, applies the localized resources and attaches every
		/// event handler used above.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectArtifactType));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.artifactTypeFiltersGroupBox = new System.Windows.Forms.GroupBox();
			this.selectArtifactTypesButton = new System.Windows.Forms.Button();
			this.grammaticalLabel = new System.Windows.Forms.Label();
			this.artifactTypeTextBox = new System.Windows.Forms.TextBox();
			this.artifactTypeGroupBox = new System.Windows.Forms.GroupBox();
			this.artifactTypeNumberLabel = new System.Windows.Forms.Label();
			this.artifactTypesDataGridView = new System.Windows.Forms.DataGridView();
			this.imageColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.artifactTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.artifactTypeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addNewArtifactTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editArtifactTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.selectAlltoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.copyRowDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.artifactTypeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.showingOnlyNonDeletionMessageLabel = new System.Windows.Forms.Label();
			this.pattern1 = new KnowledgeManager.PL.Patterns.Wizard.Slots.Marks.Pattern();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.artifactTypeFiltersGroupBox.SuspendLayout();
			this.artifactTypeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.artifactTypesDataGridView)).BeginInit();
			this.artifactTypeContextMenuStrip.SuspendLayout();
			this.artifactTypeTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider1
			// 
			resources.ApplyResources(this.errorProvider1, "errorProvider1");
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.errorProvider1.SetError(this.okButton, resources.GetString("okButton.Error"));
			this.errorProvider1.SetIconAlignment(this.okButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.okButton, ((int)(resources.GetObject("okButton.IconPadding"))));
			this.okButton.Name = "okButton";
			this.toolTip1.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.CausesValidation = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.errorProvider1.SetError(this.cancelButton, resources.GetString("cancelButton.Error"));
			this.errorProvider1.SetIconAlignment(this.cancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelButton.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.cancelButton, ((int)(resources.GetObject("cancelButton.IconPadding"))));
			this.cancelButton.Name = "cancelButton";
			this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// artifactTypeFiltersGroupBox
			// 
			resources.ApplyResources(this.artifactTypeFiltersGroupBox, "artifactTypeFiltersGroupBox");
			this.artifactTypeFiltersGroupBox.Controls.Add(this.selectArtifactTypesButton);
			this.artifactTypeFiltersGroupBox.Controls.Add(this.grammaticalLabel);
			this.artifactTypeFiltersGroupBox.Controls.Add(this.artifactTypeTextBox);
			this.errorProvider1.SetError(this.artifactTypeFiltersGroupBox, resources.GetString("artifactTypeFiltersGroupBox.Error"));
			this.artifactTypeFiltersGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.errorProvider1.SetIconAlignment(this.artifactTypeFiltersGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("artifactTypeFiltersGroupBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.artifactTypeFiltersGroupBox, ((int)(resources.GetObject("artifactTypeFiltersGroupBox.IconPadding"))));
			this.artifactTypeFiltersGroupBox.Name = "artifactTypeFiltersGroupBox";
			this.artifactTypeFiltersGroupBox.TabStop = false;
			this.toolTip1.SetToolTip(this.artifactTypeFiltersGroupBox, resources.GetString("artifactTypeFiltersGroupBox.ToolTip"));
			// 
			// selectArtifactTypesButton
			// 
			resources.ApplyResources(this.selectArtifactTypesButton, "selectArtifactTypesButton");
			this.errorProvider1.SetError(this.selectArtifactTypesButton, resources.GetString("selectArtifactTypesButton.Error"));
			this.errorProvider1.SetIconAlignment(this.selectArtifactTypesButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("selectArtifactTypesButton.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.selectArtifactTypesButton, ((int)(resources.GetObject("selectArtifactTypesButton.IconPadding"))));
			this.selectArtifactTypesButton.Image = global::Cake.DomainReuser.Properties.Resources.search;
			this.selectArtifactTypesButton.Name = "selectArtifactTypesButton";
			this.toolTip1.SetToolTip(this.selectArtifactTypesButton, resources.GetString("selectArtifactTypesButton.ToolTip"));
			this.selectArtifactTypesButton.Click += new System.EventHandler(this.selectArtifactTypesButton_Click);
			// 
			// grammaticalLabel
			// 
			resources.ApplyResources(this.grammaticalLabel, "grammaticalLabel");
			this.errorProvider1.SetError(this.grammaticalLabel, resources.GetString("grammaticalLabel.Error"));
			this.errorProvider1.SetIconAlignment(this.grammaticalLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grammaticalLabel.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.grammaticalLabel, ((int)(resources.GetObject("grammaticalLabel.IconPadding"))));
			this.grammaticalLabel.Name = "grammaticalLabel";
			this.toolTip1.SetToolTip(this.grammaticalLabel, resources.GetString("grammaticalLabel.ToolTip"));
			// 
			// artifactTypeTextBox
			// 
			resources.ApplyResources(this.artifactTypeTextBox, "artifactTypeTextBox");
			this.artifactTypeTextBox.BackColor = System.Drawing.Color.White;
			this.errorProvider1.SetError(this.artifactTypeTextBox, resources.GetString("artifactTypeTextBox.Error"));
			this.errorProvider1.SetIconAlignment(this.artifactTypeTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("artifactTypeTextBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.artifactTypeTextBox, ((int)(resources.GetObject("artifactTypeTextBox.IconPadding"))));
			this.artifactTypeTextBox.Name = "artifactTypeTextBox";
			this.toolTip1.SetToolTip(this.artifactTypeTextBox, resources.GetString("artifactTypeTextBox.ToolTip"));
			this.artifactTypeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.artifactTypeTextBox_KeyPress);
			// 
			// artifactTypeGroupBox
			// 
			resources.ApplyResources(this.artifactTypeGroupBox, "artifactTypeGroupBox");
			this.artifactTypeGroupBox.Controls.Add(this.artifactTypeNumberLabel);
			this.artifactTypeGroupBox.Controls.Add(this.artifactTypesDataGridView);
			this.errorProvider1.SetError(this.artifactTypeGroupBox, resources.GetString("artifactTypeGroupBox.Error"));
			this.errorProvider1.SetIconAlignment(this.artifactTypeGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("artifactTypeGroupBox.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.artifactTypeGroupBox, ((int)(resources.GetObject("artifactTypeGroupBox.IconPadding"))));
			this.artifactTypeGroupBox.Name = "artifactTypeGroupBox";
			this.artifactTypeGroupBox.TabStop = false;
			this.toolTip1.SetToolTip(this.artifactTypeGroupBox, resources.GetString("artifactTypeGroupBox.ToolTip"));
			// 
			// artifactTypeNumberLabel
			// 
			resources.ApplyResources(this.artifactTypeNumberLabel, "artifactTypeNumberLabel");
			this.errorProvider1.SetError(this.artifactTypeNumberLabel, resources.GetString("artifactTypeNumberLabel.Error"));
			this.errorProvider1.SetIconAlignment(this.artifactTypeNumberLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("artifactTypeNumberLabel.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.artifactTypeNumberLabel, ((int)(resources.GetObject("artifactTypeNumberLabel.IconPadding"))));
			this.artifactTypeNumberLabel.Name = "artifactTypeNumberLabel";
			this.toolTip1.SetToolTip(this.artifactTypeNumberLabel, resources.GetString("artifactTypeNumberLabel.ToolTip"));
			// 
			// artifactTypesDataGridView
			// 
			resources.ApplyResources(this.artifactTypesDataGridView, "artifactTypesDataGridView");
			this.artifactTypesDataGridView.AllowUserToAddRows = false;
			this.artifactTypesDataGridView.AllowUserToDeleteRows = false;
			this.artifactTypesDataGridView.AllowUserToOrderColumns = true;
			this.artifactTypesDataGridView.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			this.artifactTypesDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.artifactTypesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.artifactTypesDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.artifactTypesDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.artifactTypesDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.artifactTypesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.artifactTypesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.artifactTypesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.imageColumn,
            this.artifactTypeColumn});
			this.artifactTypesDataGridView.ContextMenuStrip = this.artifactTypeContextMenuStrip;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.artifactTypesDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
			this.artifactTypesDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.errorProvider1.SetError(this.artifactTypesDataGridView, resources.GetString("artifactTypesDataGridView.Error"));
			this.errorProvider1.SetIconAlignment(this.artifactTypesDataGridView, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("artifactTypesDataGridView.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.artifactTypesDataGridView, ((int)(resources.GetObject("artifactTypesDataGridView.IconPadding"))));
			this.artifactTypesDataGridView.MultiSelect = false;
			this.artifactTypesDataGridView.Name = "artifactTypesDataGridView";
			this.artifactTypesDataGridView.ReadOnly = true;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.artifactTypesDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.artifactTypesDataGridView.RowHeadersVisible = false;
			this.artifactTypesDataGridView.RowTemplate.Height = 18;
			this.artifactTypesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.artifactTypesDataGridView.ShowCellErrors = false;
			this.artifactTypesDataGridView.ShowEditingIcon = false;
			this.artifactTypesDataGridView.ShowRowErrors = false;
			this.toolTip1.SetToolTip(this.artifactTypesDataGridView, resources.GetString("artifactTypesDataGridView.ToolTip"));
			this.artifactTypesDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.artifactTypesDataGridView_CellDoubleClick);
			this.artifactTypesDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.artifactTypesDataGridView_CellMouseDown);
			this.artifactTypesDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.artifactTypesDataGridView_CellValueNeeded);
			this.artifactTypesDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.artifactTypesDataGridView_ColumnHeaderMouseClick);
			this.artifactTypesDataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.artifactTypesDataGridView_KeyPress);
			this.artifactTypesDataGridView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.artifactTypesDataGridView_PreviewKeyDown);
			// 
			// imageColumn
			// 
			this.imageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.imageColumn, "imageColumn");
			this.imageColumn.Image = ((System.Drawing.Image)(resources.GetObject("imageColumn.Image")));
			this.imageColumn.Name = "imageColumn";
			this.imageColumn.ReadOnly = true;
			this.imageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// artifactTypeColumn
			// 
			this.artifactTypeColumn.DataPropertyName = "NAME";
			resources.ApplyResources(this.artifactTypeColumn, "artifactTypeColumn");
			this.artifactTypeColumn.Name = "artifactTypeColumn";
			this.artifactTypeColumn.ReadOnly = true;
			// 
			// artifactTypeContextMenuStrip
			// 
			resources.ApplyResources(this.artifactTypeContextMenuStrip, "artifactTypeContextMenuStrip");
			this.errorProvider1.SetError(this.artifactTypeContextMenuStrip, resources.GetString("artifactTypeContextMenuStrip.Error"));
			this.errorProvider1.SetIconAlignment(this.artifactTypeContextMenuStrip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("artifactTypeContextMenuStrip.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.artifactTypeContextMenuStrip, ((int)(resources.GetObject("artifactTypeContextMenuStrip.IconPadding"))));
			this.artifactTypeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewArtifactTypeToolStripMenuItem,
            this.editArtifactTypeToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectAlltoolStripMenuItem,
            this.unselectAllToolStripMenuItem,
            this.toolStripMenuItem7,
            this.copyRowDataToClipboardToolStripMenuItem,
            this.toolStripMenuItem2,
            this.refreshToolStripMenuItem});
			this.artifactTypeContextMenuStrip.Name = "artifactTypeContextMenuStrip";
			this.toolTip1.SetToolTip(this.artifactTypeContextMenuStrip, resources.GetString("artifactTypeContextMenuStrip.ToolTip"));
			this.artifactTypeContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.artifactTypeContextMenuStrip_Opening);
			// 
			// addNewArtifactTypeToolStripMenuItem
			// 
			resources.ApplyResources(this.addNewArtifactTypeToolStripMenuItem, "addNewArtifactTypeToolStripMenuItem");
			this.addNewArtifactTypeToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Add;
			this.addNewArtifactTypeToolStripMenuItem.Name = "addNewArtifactTypeToolStripMenuItem";
			this.addNewArtifactTypeToolStripMenuItem.Click += new System.EventHandler(this.addNewArtifactTypeToolStripMenuItem_Click);
			// 
			// editArtifactTypeToolStripMenuItem
			// 
			resources.ApplyResources(this.editArtifactTypeToolStripMenuItem, "editArtifactTypeToolStripMenuItem");
			this.editArtifactTypeToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Edit;
			this.editArtifactTypeToolStripMenuItem.Name = "editArtifactTypeToolStripMenuItem";
			this.editArtifactTypeToolStripMenuItem.Click += new System.EventHandler(this.editArtifactTypeToolStripMenuItem_Click);
			// 
			// toolStripMenuItem6
			// 
			resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			// 
			// selectAlltoolStripMenuItem
			// 
			resources.ApplyResources(this.selectAlltoolStripMenuItem, "selectAlltoolStripMenuItem");
			this.selectAlltoolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.select_all32;
			this.selectAlltoolStripMenuItem.Name = "selectAlltoolStripMenuItem";
			this.selectAlltoolStripMenuItem.Click += new System.EventHandler(this.selectAlltoolStripMenuItem_Click);
			// 
			// unselectAllToolStripMenuItem
			// 
			resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
			this.unselectAllToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.unselect_all32;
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
			this.copyRowDataToClipboardToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.CopyImage;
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
			this.refreshToolStripMenuItem.Image = global::Cake.DomainReuser.Properties.Resources.Refresh;
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
			// 
			// artifactTypeTableLayoutPanel
			// 
			resources.ApplyResources(this.artifactTypeTableLayoutPanel, "artifactTypeTableLayoutPanel");
			this.artifactTypeTableLayoutPanel.Controls.Add(this.showingOnlyNonDeletionMessageLabel, 0, 1);
			this.artifactTypeTableLayoutPanel.Controls.Add(this.artifactTypeGroupBox, 0, 0);
			this.errorProvider1.SetError(this.artifactTypeTableLayoutPanel, resources.GetString("artifactTypeTableLayoutPanel.Error"));
			this.errorProvider1.SetIconAlignment(this.artifactTypeTableLayoutPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("artifactTypeTableLayoutPanel.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.artifactTypeTableLayoutPanel, ((int)(resources.GetObject("artifactTypeTableLayoutPanel.IconPadding"))));
			this.artifactTypeTableLayoutPanel.Name = "artifactTypeTableLayoutPanel";
			this.toolTip1.SetToolTip(this.artifactTypeTableLayoutPanel, resources.GetString("artifactTypeTableLayoutPanel.ToolTip"));
			// 
			// showingOnlyNonDeletionMessageLabel
			// 
			resources.ApplyResources(this.showingOnlyNonDeletionMessageLabel, "showingOnlyNonDeletionMessageLabel");
			this.errorProvider1.SetError(this.showingOnlyNonDeletionMessageLabel, resources.GetString("showingOnlyNonDeletionMessageLabel.Error"));
			this.errorProvider1.SetIconAlignment(this.showingOnlyNonDeletionMessageLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("showingOnlyNonDeletionMessageLabel.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.showingOnlyNonDeletionMessageLabel, ((int)(resources.GetObject("showingOnlyNonDeletionMessageLabel.IconPadding"))));
			this.showingOnlyNonDeletionMessageLabel.Name = "showingOnlyNonDeletionMessageLabel";
			this.toolTip1.SetToolTip(this.showingOnlyNonDeletionMessageLabel, resources.GetString("showingOnlyNonDeletionMessageLabel.ToolTip"));
			// 
			// pattern1
			// 
			resources.ApplyResources(this.pattern1, "pattern1");
			this.pattern1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.errorProvider1.SetError(this.pattern1, resources.GetString("pattern1.Error"));
			this.pattern1.GradientHighColor = System.Drawing.Color.Thistle;
			this.pattern1.GradientLowColor = System.Drawing.Color.White;
			this.pattern1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.errorProvider1.SetIconAlignment(this.pattern1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pattern1.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.pattern1, ((int)(resources.GetObject("pattern1.IconPadding"))));
			this.pattern1.Name = "pattern1";
			this.toolTip1.SetToolTip(this.pattern1, resources.GetString("pattern1.ToolTip"));
			// 
			// SelectArtifactType
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.pattern1);
			this.Controls.Add(this.artifactTypeTableLayoutPanel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.artifactTypeFiltersGroupBox);
			this.Name = "SelectArtifactType";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Controls.SetChildIndex(this.artifactTypeFiltersGroupBox, 0);
			this.Controls.SetChildIndex(this.cancelButton, 0);
			this.Controls.SetChildIndex(this.okButton, 0);
			this.Controls.SetChildIndex(this.artifactTypeTableLayoutPanel, 0);
			this.Controls.SetChildIndex(this.pattern1, 0);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.artifactTypeFiltersGroupBox.ResumeLayout(false);
			this.artifactTypeFiltersGroupBox.PerformLayout();
			this.artifactTypeGroupBox.ResumeLayout(false);
			this.artifactTypeGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.artifactTypesDataGridView)).EndInit();
			this.artifactTypeContextMenuStrip.ResumeLayout(false);
			this.artifactTypeTableLayoutPanel.ResumeLayout(false);
			this.artifactTypeTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox artifactTypeFiltersGroupBox;
		private System.Windows.Forms.Label grammaticalLabel;
		private System.Windows.Forms.TextBox artifactTypeTextBox;
		private System.Windows.Forms.GroupBox artifactTypeGroupBox;
		private System.Windows.Forms.Label artifactTypeNumberLabel;
		private System.Windows.Forms.DataGridView artifactTypesDataGridView;
		private System.Windows.Forms.Button selectArtifactTypesButton;
		private System.Windows.Forms.ContextMenuStrip artifactTypeContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addNewArtifactTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editArtifactTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem selectAlltoolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem copyRowDataToClipboardToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
		#endregion Windows Form Designer generated code
		private System.Windows.Forms.TableLayoutPanel artifactTypeTableLayoutPanel;
		/// <summary>
		/// Refresh sets its Visible property from showDeletions.
		/// </summary>
		private System.Windows.Forms.Label showingOnlyNonDeletionMessageLabel;
		private KnowledgeManager.PL.Patterns.Wizard.Slots.Marks.Pattern pattern1;
		/// <summary>
		/// Has no DataPropertyName, so CellValueNeeded leaves it alone and it shows its fixed
		/// Image.
		/// </summary>
		private System.Windows.Forms.DataGridViewImageColumn imageColumn;
		/// <summary>
		/// Its DataPropertyName "NAME" is what CellValueNeeded, GetResultValue and the default sort
		/// rely on.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn artifactTypeColumn;
	}
}
