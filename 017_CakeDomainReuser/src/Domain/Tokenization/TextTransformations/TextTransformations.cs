/*
 * Hosts a WPF grid of tokenization rules inside a Windows Forms filter panel and manages them.
 * Init loads the rule collection into a sorted ICollectionView, and every later search rebuilds
 * that view's Filter predicate from the filter controls and the selected term tag and semantic.
 * Context-menu, keyboard and double-click actions on the grid open the TextTransformation dialog
 * to add or edit a rule, or delete, duplicate or toggle the selected rules through the data store.
 * Checkbox handlers keep the id and order filters in one mode at a time, and the type combo shows
 * or enables filters depending on whether the type is British.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using KnowledgeManager.PL.TermTags.TermTagSelection;
using System.Linq;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using System.Windows.Controls;
using Ascend.Windows.Forms;
using Cursors = System.Windows.Forms.Cursors;
using CheckBox = System.Windows.Forms.CheckBox;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace Cake.DomainReuser.Domain.Tokenization.TextTransformations {
	public partial class TextTransformations :KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControl {


		/// <summary>
		/// Sorted view over the engine's observable rule collection; it stays null until
		/// LoadDatagrid succeeds, and ApplyFiltersInView does nothing while it is null.
		/// </summary>
		ICollectionView myTokenizationRulesView;

		/// <summary>
		/// When true the control is used to pick rules rather than edit them: Init restores
		/// checkbox states and double-click no longer opens the editor.
		/// </summary>
		private bool selector;

		/// <summary>
		/// The setter keeps termTagTextBox in step with the chosen tag, showing its
		/// DescriptionFormat or clearing the box on null; ApplyFiltersInView reads the backing
		/// field.
		/// </summary>
		protected Term_Tag SelectedTermTag {
			get {
				return this.selectedTermTag;
			}
			set {
				this.selectedTermTag = value;
				if (this.selectedTermTag != null) {
					this.termTagTextBox.Text = this.selectedTermTag.DescriptionFormat;
				} else {
					this.termTagTextBox.Text = string.Empty;
				}
			}
		}
		private Term_Tag selectedTermTag;

		/// <summary>
		/// The setter mirrors the chosen semantic's NameFormat into semanticTextBox, or clears it
		/// on null; the filter compares the backing field to each rule's Semantics by reference.
		/// </summary>
		protected SemanticItem SelectedSemantic {
			get {
				return this.selectedSemantic;
			}
			set {
				this.selectedSemantic = value;
				if (this.selectedSemantic != null) {
					this.semanticTextBox.Text = this.selectedSemantic.NameFormat;
				} else {
					this.semanticTextBox.Text = string.Empty;
				}
			}
		}
		private SemanticItem selectedSemantic;

		/// <summary>
		/// Asks the hosted grid for the currently selected rules each time it is read.
		/// </summary>
		public HashSet<Abc> SelectedTokenizationRules {
			get {
				return this.ElementHostDataGrid.GetSelectedTokenizationRules();
			}
		}


		/// <summary>
		/// Wires the hosted grid's menu items and WPF events to this control. None of these
		/// handlers can run before Init has supplied a data store.
		/// </summary>
		public TextTransformations() :base() {
			this.InitializeComponent();

			this.CanHideFilter = true;
			this.FilterControl = this.abcsFiltersGroupBox;
			this.MainControl = this.ElementHost;

			// Must come after InitializeComponent, because ElementHost is only created there.
			this.originalExpandibleAnchor = this.ElementHost.Anchor;

			// The splitter inside the WPF grid drives the inherited expand or collapse of the
			// filter panel.
			this.ElementHostDataGrid.AnimatedSplitter.ExpandOrCollapseFilters += AnimatedSplitter_ExpandOrCollapseFilters;

			this.typeComboBox.DisplayMember = "Name";
			this.typeComboBox.ValueMember = "Id";

			// Each grid menu item maps to one handler below; ContextMenuOpening decides which of
			// them are enabled each time the menu opens.
			this.ElementHostDataGrid.AddTokenizationRule.Click += AddTokenizationRule_Click;
			this.ElementHostDataGrid.EditTokenizationRule.Click += EditTokenizationRule_Click;
			this.ElementHostDataGrid.RemoveTokenizationRules.Click += RemoveTokenizationRules_Click;
			this.ElementHostDataGrid.DuplicateTokenizationRule.Click += DuplicateTokenizationRule_Click;
			this.ElementHostDataGrid.ChangeIterativelyMultiplierRule.Click += ChangeIterativelyMultiplierRule_Click;
			this.ElementHostDataGrid.ChangeEnabledTokenizationRule.Click += ChangeEnabledTokenizationRule_Click;
			this.ElementHostDataGrid.SelectAllRows.Click += SelectAllRows_Click;
			this.ElementHostDataGrid.UnselectRows.Click += UnselectRows_Click;
			this.ElementHostDataGrid.CopyToClipboard.Click += CopyToClipboard_Click;
			this.ElementHostDataGrid.Refresh.Click += Refresh_Click;

			// PreviewKeyDown is used instead of KeyDown so F2 and Ctrl+C are seen before the
			// grid's own key handling.
			this.ElementHostDataGrid.TokenizationRulesDatagridWPF.ContextMenuOpening += this.TokenizationRulesDatagridWPF_ContextMenuOpening;
			this.ElementHostDataGrid.TokenizationRulesDatagridWPF.PreviewKeyDown += this.TokenizationRulesDatagridWPF_PreviewKeyDown;
		}

		/// <summary>
		/// Opens the control in normal editing mode; the null rule set is never read because
		/// selector is false.
		/// </summary>
		public bool Init(DataStore dataStore) {
			return this.Init(dataStore, false, null);
		}
		/// <summary>
		/// Returns false and skips all loading when the base Init fails. In selector mode
		/// selectedTokenizationRules must not be null, because its extension method is called on
		/// it.
		/// </summary>
		public bool Init(DataStore dataStore, bool selector, HashSet<Abc> selectedTokenizationRules) {
			bool initiatedWell = base.Init(dataStore);
			if (initiatedWell) {
				this.selector = selector;			
				if (selector) {
					// Restores the check states of the previously chosen rules before the grid
					// itself is initialised with the data store.
					selectedTokenizationRules.RecuperateCheckboxStatesDatagrid();
					this.ElementHostDataGrid.Init(dataStore);
				} else {
					// Only the editing mode subscribes to double-click, so picking rules never
					// opens the editor.
					this.ElementHostDataGrid.TokenizationRulesDataGridDoubleClick += this.TokenizationRulesDataGridDoubleClick;
				}

				//Combobox tipo abc
				this.typeComboBox.DataSource = dataStore.Abc.GetAbcTypesForComboBox();
				
				// Setting the combo DataSource above raises SelectedIndexChanged, which runs
				// AbcTypeChanged before the grid data is loaded.
				this.LoadDatagrid();
			}
			return initiatedWell;


		}

		private void LoadDatagrid() {
			this.Cursor = Cursors.WaitCursor;
			try {
				//Load datas in tokenization rules datagrid
				this.dataStore.Engine.Abcs.CheckCollectionIsObservable();
				// The observable check comes first because the view is built straight from
				// ObservableCollection and sorted ascending on the grid's order column.
				this.myTokenizationRulesView = ElementHostDataGrid.TokenizationRulesDatagridWPF.LoadDatasInDatagrid<Abc>(
					this.dataStore.Engine.Abcs.ObservableCollection,
					this.ElementHostDataGrid.OrderColumn.SortMemberPath, ListSortDirection.Ascending);
			} catch (Exception exc) {
				// A loading error is only logged, so the view stays null and later searches return
				// 0 without filtering anything.
				LogV15.GetInstance().WriteException(exc);
			} finally {
				this.Cursor = Cursors.Default;
			}
		}

		#region Dategrid Tokenization Rules

		/// <summary>
		/// Recomputes menu item states on every opening. Add is never touched, so it stays
		/// available even with an empty grid.
		/// </summary>
		private void TokenizationRulesDatagridWPF_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e) {
			//Botones ver, agregar, editar y borrar
			bool visible = this.ElementHostDataGrid.TokenizationRulesDatagridWPF.CanChangeSelectedElements_TakingIntoAccountLibrary();
			// notEmpty needs both grid rows and permission to change the selection. For example,
			// with rows present but library protection active, Select all, Unselect and Copy are
			// all disabled.
			bool notEmpty = (this.ElementHostDataGrid.TokenizationRulesDatagridWPF.Items != null && this.ElementHostDataGrid.TokenizationRulesDatagridWPF.Items.Count > 0) && visible;
			//LOS NUEVOS SIEMPRE SE PUEDEN PONER....
			//ADD
			this.ElementHostDataGrid.SelectAllRows.IsEnabled = notEmpty;
			this.ElementHostDataGrid.UnselectRows.IsEnabled = notEmpty;
			this.ElementHostDataGrid.CopyToClipboard.IsEnabled = notEmpty;
			//VISUALIZE
			bool visualizeEnabled = notEmpty && this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems != null && this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count > 0;
			// Edit, Remove and Duplicate also need at least one selected row.
			this.ElementHostDataGrid.EditTokenizationRule.IsEnabled = visualizeEnabled;

			this.ElementHostDataGrid.RemoveTokenizationRules.IsEnabled = visualizeEnabled;
			this.ElementHostDataGrid.DuplicateTokenizationRule.IsEnabled = visualizeEnabled;


			// The toggle items show a check only when every selected rule has the flag. With three
			// selected and one disabled, ChangeEnabledTokenizationRule shows unchecked.
			List<Abc> selectedTokenizationRules = this.ElementHostDataGrid.TokenizationRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<Abc>();
			bool activeNeeded = visualizeEnabled && selectedTokenizationRules != null && selectedTokenizationRules.Count > 0;
			this.ElementHostDataGrid.ChangeEnabledTokenizationRule.IsEnabled = activeNeeded;
			this.ElementHostDataGrid.ChangeIterativelyMultiplierRule.IsEnabled = activeNeeded;
			if (activeNeeded) {
				bool runIteratively = selectedTokenizationRules.All(ir => ir.RunIteratively);
				bool enabled = selectedTokenizationRules.All(ir => ir.Enabled);
				this.ElementHostDataGrid.ChangeIterativelyMultiplierRule.IsChecked = runIteratively;
				this.ElementHostDataGrid.ChangeEnabledTokenizationRule.IsChecked = enabled;
			} 
		}


		/// <summary>
		/// Opens the editor in insert mode with no rule; on any exception it logs the error and
		/// shows CANNOT_INSERT_ABC.
		/// </summary>
		private void AddTokenizationRule_Click(object sender, System.Windows.RoutedEventArgs e) {
			try {
				
				TextTransformation newTokenizationRule = new TextTransformation();
				newTokenizationRule.Init(this.dataStore, null, true);
				// Only an OK result reads the edited rule back from the dialog.
				if (newTokenizationRule.ShowDialog() == DialogResult.OK) {
					Abc newAbc = newTokenizationRule.EditingAbc;
				}
			} catch (Exception e1) {
				LogV15.GetInstance().WriteException(e1);
				MessageBox.Show(this.FindForm(), Resources.CANNOT_INSERT_ABC, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void EditTokenizationRule_Click(object sender, System.Windows.RoutedEventArgs e) {
			this.EditTokenizationRule();
		}

		/// <summary>
		/// Edits the grid's current item; used by the menu, F2 and double-click.
		/// </summary>
		private bool EditTokenizationRule() {
			return this.EditTokenizationRule(null);
		}
		/// <summary>
		/// Returns true whenever the dialog was shown without an exception, whatever the user chose
		/// in it. It returns false when there is no rule or when
		/// CanChangeElement_TakingIntoAccountLibrary refuses.
		/// </summary>
		private bool EditTokenizationRule(Abc editingTokenizationRule) {
			bool success = false;
			try {
				// An explicit rule argument wins over the grid selection; only a null argument
				// falls back to SelectedItem.
				if (editingTokenizationRule == null && this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItem != null) {
					editingTokenizationRule = (Abc)this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItem;
				}
				if (editingTokenizationRule != null && editingTokenizationRule.CanChangeElement_TakingIntoAccountLibrary()) {

					TextTransformation editTextTransformation = new TextTransformation();
					editTextTransformation.Init(this.dataStore, editingTokenizationRule, false);

					editTextTransformation.ShowDialog();

					success = true;
				}
			} catch (Exception exc) {
				LogV15.GetInstance().WriteException(exc);
				success = false;
				MessageBox.Show(this.FindForm(), Resources.CANNOT_EDIT_ABC, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return success;
		}
		private void RemoveTokenizationRules_Click(object sender, System.Windows.RoutedEventArgs e) {
			this.DeleteTokenizationRules();
		}

		/// <summary>
		/// Asks for confirmation, deletes the selection with progress, and then reports success or
		/// failure. The cancel flag keeps a declined prompt or an empty selection from showing an
		/// error.
		/// </summary>
		private void DeleteTokenizationRules() {
			bool success = false;
			bool cancel = false;

			string doYouWantDeleteAbcMessage = null;
			string deleteAbcOkMessage = null;
			try {
				//Check if there are selected Tokenization Rules to delete
				if (this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems != null &&
					this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count > 0) {

					//ASK
					if (this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count == 1) {
						doYouWantDeleteAbcMessage = Resources.DELETE_1_ABC_QUESTION;
						deleteAbcOkMessage = Resources.DELETE_1_ABC_OK;
					} else {
						// With two or more rows the count is placed into the format strings; for
						// example, three selected rows give the N-rules question and the N-rules
						// success message with 3.
						doYouWantDeleteAbcMessage = string.Format(Resources.DELETE_N_ABCS_QUESTION_FORMAT, this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count);
						deleteAbcOkMessage = string.Format(Resources.DELETE_N_ABCS_OK_FORMAT, this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count);
					}

					//Se confirma se quiere borrar los abcs seleccionados
					if (MessageBox.Show(this.FindForm(), doYouWantDeleteAbcMessage, Program.AssemblyTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {

						this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
						List<Abc> selectedTokenizationRules = this.ElementHostDataGrid.TokenizationRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<Abc>();
						// The selection is copied to a List first, so that deleting rules does not
						// change the collection being looped over.
						success = this.DeleteTokenizationRules(selectedTokenizationRules, ref cancel);
					} else {
						// Declining the prompt counts as a cancel, so no failure box follows.
						cancel = true;
					}

				} else {
					//Not items to delete..
					cancel = true;
				}

			} catch (Exception exc) {
				LogV15.GetInstance().WriteException(exc);
				success = false;
				cancel = false;
			} finally {
				//Reestablece el progressBar del StatusStrip para que desaparezca
				this.FinalizeProgressBarValueNeeded_Internal();
				// The finally block clears the status-strip progress bar and restores the cursor
				// on every path, exceptions included.
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}

			// The success box needs a message, and one exists only when something was selected and
			// the question was asked.
			if (success && !string.IsNullOrEmpty(deleteAbcOkMessage)) {
				MessageBox.Show(this.FindForm(), deleteAbcOkMessage, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			} else {
				// On failure the message is rebuilt from the selection count at this point; an
				// empty selection here forces cancel so nothing is shown.
				string cannotDeleteAbc = null;
				//Not items to delete..
				if (this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems != null &&
					this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count > 0) {
					//ASK
					if (this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count == 1) {
						cannotDeleteAbc = Resources.CANNOT_DELETE_1_ABC;
					} else {
						cannotDeleteAbc = string.Format(Resources.CANNOT_DELETE_N_ABCS_FORMAT, this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count);
					}
				} else {
					cancel = true;
				}
				// After an exception cancel is false, so the failure box is shown even though the
				// error was only logged.
				if (!cancel && !string.IsNullOrEmpty(cannotDeleteAbc)) {
					MessageBox.Show(this.FindForm(), cannotDeleteAbc, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		/// <summary>
		/// Deletes in list order and stops at the first rule that DeleteAbc fails to delete.
		/// Returns false for a null or empty list.
		/// </summary>
		private bool DeleteTokenizationRules(List<Abc> selectedTokenizationRules, ref bool cancel) {
			bool success = false;
			if (selectedTokenizationRules != null && selectedTokenizationRules.Count > 0) {
				success = true;
				int i = 0;
				this.InitProgressNeeded_Internal(selectedTokenizationRules.Count);
				Abc currentTokenizationRule;
				// Example: with three rules, if the second fails, the loop exits with success
				// false, and the first rule stays deleted.
				while (success && i < selectedTokenizationRules.Count) {
					currentTokenizationRule = selectedTokenizationRules[i];
					success = this.dataStore.Abc.DeleteAbc(currentTokenizationRule);

					//Increments the progressBar
					if (success) {
						// The progress bar only advances for rules that were really deleted.
						this.NextProgressBarValueNeeded_Internal();
					}
					i += 1;
				}
			}
			return success;
		}

		/// <summary>
		/// Duplicates only the grid's current SelectedItem, even when several rows are selected.
		/// Answering No cancels quietly, and an exception shows CANNOT_DUPLICATE_ABC.
		/// </summary>
		private void DuplicateTokenizationRule_Click(object sender, System.Windows.RoutedEventArgs e) {
			bool success = false;
			bool cancel = false;
			Abc duplicatedAbc = null;
			Abc ABCToDuplicate = null;
			try {
				if (MessageBox.Show(this.FindForm(), Resources.DUPLICATE_ABC_QUESTION, Program.AssemblyTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					// DuplicateAbc returns the new copy through its ref argument; this handler
					// does not use that copy.
					ABCToDuplicate = (Abc)this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItem;
					success = this.dataStore.Abc.DuplicateAbc(ABCToDuplicate, ref duplicatedAbc);
				} else {
					cancel = true;
				}

			} catch (Exception exc) {
				LogV15.GetInstance().WriteException(exc);
				success = false;
				cancel = false;
			} finally {
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}

			// The success box needs DuplicateAbc to return true; a No answer leaves cancel set and
			// shows nothing.
			if (success) {
				MessageBox.Show(this.FindForm(), Resources.DUPLICATE_ABC_OK, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			} else if (!cancel) {
				MessageBox.Show(this.FindForm(), Resources.CANNOT_DUPLICATE_ABC, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		/// <summary>
		/// Sets Enabled on every selected rule to the opposite of the menu item's IsChecked as read
		/// during Click; ContextMenuOpening set it to true only when all selected rules were
		/// enabled.
		/// </summary>
		private void ChangeEnabledTokenizationRule_Click(object sender, System.Windows.RoutedEventArgs e) {
			try {
				if (this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems != null &&
						this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count > 0) {
					List<Abc> selectedTokenizationRules = this.ElementHostDataGrid.TokenizationRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<Abc>();
					if (selectedTokenizationRules != null && selectedTokenizationRules.Count > 0) {
						foreach (Abc tokenizationRulesInside in selectedTokenizationRules) {
							// Example: two selected rules, one disabled, give an unchecked item at
							// opening; if it is still unchecked at click, both become enabled.
							tokenizationRulesInside.Enabled = !this.ElementHostDataGrid.ChangeEnabledTokenizationRule.IsChecked;
						}
					}
				}
			} catch (Exception exc) {
				LogV15.GetInstance().WriteException(exc);
			}
		}


		/// <summary>
		/// Same pattern as the Enabled toggle, applied to RunIteratively and based on the same
		/// all-selected rule.
		/// </summary>
		private void ChangeIterativelyMultiplierRule_Click(object sender, System.Windows.RoutedEventArgs e) {
			try {
				if (this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems != null &&
						this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedItems.Count > 0) {
					List<Abc> selectedTokenizationRules = this.ElementHostDataGrid.TokenizationRulesDatagridWPF.GetSelectedCakeElementsFromDataGrid<Abc>();
					if (selectedTokenizationRules != null && selectedTokenizationRules.Count > 0) {
						foreach (Abc tokenizationRulesInside in selectedTokenizationRules) {
							// Exceptions are only logged, so a partly applied toggle gives the
							// user no message.
							tokenizationRulesInside.RunIteratively = !this.ElementHostDataGrid.ChangeIterativelyMultiplierRule.IsChecked;
						}
					}
				}
			} catch (Exception exc) {
				LogV15.GetInstance().WriteException(exc);
			}
		}

		void CopyToClipboard_Click(object sender, System.Windows.RoutedEventArgs e) {
			this.ElementHostDataGrid.TokenizationRulesDatagridWPF.CopyContentToClipboard();
		}


		private void UnselectRows_Click(object sender, System.Windows.RoutedEventArgs e) {
			this.ElementHostDataGrid.TokenizationRulesDatagridWPF.UnSelectedRows();
		}
		private void SelectAllRows_Click(object sender, System.Windows.RoutedEventArgs e) {
			this.ElementHostDataGrid.TokenizationRulesDatagridWPF.SelectedAllRows();
		}
		#endregion

		#region Search
		private void SearchButton_MouseClick(object sender, MouseEventArgs e) {
			this.Search();
		}
		private void toReplaceTextBox_KeyPress(object sender, KeyPressEventArgs e) {
			this.EnterSearch(e);
		}
		private void replacementTextBox_KeyPress(object sender, KeyPressEventArgs e) {
			this.EnterSearch(e);
		}
		private void regularExpressionTextBox_KeyPress(object sender, KeyPressEventArgs e) {
			this.EnterSearch(e);
		}
		private void regularExpressionReplacementTextBox_KeyPress(object sender, KeyPressEventArgs e) {
			this.EnterSearch(e);
		}
		private void descriptionTextBox_KeyPress(object sender, KeyPressEventArgs e) {
			this.EnterSearch(e);
		}
		/// <summary>
		/// Shared by all five filter text boxes, so Enter in any of them runs the search.
		/// </summary>
		private void EnterSearch(KeyPressEventArgs e) {
			// Enter arrives in KeyPress as the carriage-return character.
			if (e.KeyChar == '\r') {
				//pulsada tecla intro;
				this.Search();
			}
		}


		/// <summary>
		/// Wraps ApplyFiltersInView with a wait cursor; errors are logged and never shown to the
		/// user.
		/// </summary>
		private void Search() {
			this.Cursor = Cursors.WaitCursor;
			try {
				this.ApplyFiltersInView();
			} catch (Exception exc) {
				LogV15.GetInstance().WriteException(exc);
			} finally {
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Reads every filter control once into locals, then installs a predicate on the view that
		/// keeps a rule only if every active filter passes. Unchecked or indeterminate filters
		/// become null and are not applied.
		/// </summary>
		private int ApplyFiltersInView() {
			int count = 0;
			if (this.myTokenizationRulesView != null) {

				bool success = false;
				// These regex variables are captured by the predicate and passed by ref, so
				// anything Matches stores in them lasts across all rules in one filter pass.
				Regex myTextRegExp1 = null;
				Regex myTextRegExp2 = null;
				Regex regularExpressionRegExp = null;
				Regex regularExpressionReplacementRegExp = null;
				Regex myDescriptionRegExp = null;
				
				// NumericUpDown values are decimals and are converted to int before being compared
				// with InternalCode.
				int? idGreaterThan = null;
				if (this.idGreaterThanCheckBox.Checked) {
					idGreaterThan = Convert.ToInt32(this.idGreaterNumericUpDown.Value);
				}
				int? idLowerThan = null;
				if (this.idLowerThanCheckBox.Checked) {
					idLowerThan = Convert.ToInt32(this.idLowerNumericUpDown.Value);
				}
				int? idEqualsTo = null;
				if (this.idEqualsCheckBox.Checked) {
					idEqualsTo = Convert.ToInt32(this.idEqualsNumericUpDown.Value);
				}

				ABCTypes? type = null;
				// Type filtering is off when nothing is selected, when the value is DBNull, or
				// when the value's text equals the Undefined enum as an int.
				if (this.typeComboBox.SelectedValue != null && this.typeComboBox.SelectedValue != DBNull.Value && this.typeComboBox.SelectedValue.ToString() != ((int)ABCTypes.Undefined).ToString()) {
					type = (ABCTypes)this.typeComboBox.SelectedValue;
				}

				string description = this.descriptionTextBox.Text;

				int? orderGreaterThan = null;
				if (this.orderGreaterThanCheckBox.Checked) {
					orderGreaterThan = Convert.ToInt32(this.orderGreaterThanNumericUpDown.Value);
				}

				int? orderLowerThan = null;
				if (this.orderLowerThanCheckBox.Checked) {
					orderLowerThan = Convert.ToInt32(this.orderLowerThanNumericUpDown.Value);
				}

				int? orderEqualsTo = null;
				if (this.orderEqualsCheckBox.Checked) {
					orderEqualsTo = Convert.ToInt32(this.orderEqualsNumericUpDown.Value);
				}

				// Three-state box: Indeterminate means any value, while Checked or Unchecked keeps
				// only rules with that Enabled value.
				bool? enabled = null;
				if (this.enabledCheckBox.CheckState != CheckState.Indeterminate) {
					enabled = (this.enabledCheckBox.CheckState == CheckState.Checked);
				}
				// Only one of the two RunIteratively sources can apply, because AbcTypeChanged
				// shows multiplierCheckBox only for British and runIterativelyCheckBox only for
				// other types.
				bool? runIteratively = null;
				if (this.runIterativelyCheckBox.Visible && this.runIterativelyCheckBox.CheckState != CheckState.Indeterminate) {
					runIteratively = (this.runIterativelyCheckBox.CheckState == CheckState.Checked);
				}
				//Multiplier
				if (this.multiplierCheckBox.Visible && this.multiplierCheckBox.CheckState != CheckState.Indeterminate) {
					// The multiplier box filters the same RunIteratively property, overwriting any
					// value set just above.
					runIteratively = (this.multiplierCheckBox.CheckState == CheckState.Checked);
				}

				string toReplace = this.toReplaceTextBox.Text;

				string textReplacement = this.replacementTextBox.Text;

				// A hidden regex box leaves this null. For the British type, a checked number box
				// supplies the number text instead, which is then matched against A.
				string regularExpression = null;
				if (this.regularExpressionTextBox.Visible) {
					regularExpression = this.regularExpressionTextBox.Text;
				}
				if (this.numberUpDown.Visible && this.numberCheckBox.Checked) {
					regularExpression = numberUpDown.Value.ToString();
				}

				string regularExpressionReplacement = this.regularExpressionReplacementTextBox.Text;


				// The Filter is assigned on the WPF grid's dispatcher, because the view belongs to
				// that UI thread.
				this.ElementHostDataGrid.TokenizationRulesDatagridWPF.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate () {
					// Runs once for each item whenever the view refreshes; count and success are
					// captured locals shared by every call.
					this.myTokenizationRulesView.Filter = (obj) => {
						// Reset for each item, because the captured flag still holds the previous
						// item's result.
						success = false;
						Abc abc = obj as Abc;
						if (abc != null) {
							// An id-equals value overrides both bounds; otherwise each set bound
							// is strict. For example, greater-than 5 alone keeps InternalCode 6
							// and above, but not 5.
							if ((idEqualsTo.HasValue && idEqualsTo.Value == abc.InternalCode) ||
								(!idEqualsTo.HasValue && (!idLowerThan.HasValue || (idLowerThan.HasValue && abc.InternalCode < idLowerThan.Value)) &&
										(!idGreaterThan.HasValue || (idGreaterThan.HasValue && abc.InternalCode > idGreaterThan.Value)))) {
								// A missing type passes every rule; otherwise the enum's int must
								// equal the rule's C.
								if ((type.HasValue && ((int)type.Value) == abc.C || !type.HasValue)) {
									// The last-but-one argument to Matches is computed the same
									// way for every text filter: engine and its working language
									// must exist and JC must equal 33.
									if (description.Matches(abc.Description, ref myDescriptionRegExp, true, engine != null && engine.WorkingLanguage != null && engine.WorkingLanguage.JC == 33, true)) {
										if ((orderEqualsTo.HasValue && orderEqualsTo.Value == abc.Order) ||
												(!orderEqualsTo.HasValue && (!orderLowerThan.HasValue || (orderLowerThan.HasValue && abc.Order < orderLowerThan.Value)) &&
												(!orderGreaterThan.HasValue || (orderGreaterThan.HasValue && abc.Order > orderGreaterThan.Value)))) {
											if (!enabled.HasValue || (enabled.HasValue && abc.Enabled == enabled.Value)) {
												if (!runIteratively.HasValue || (runIteratively.HasValue && abc.RunIteratively == runIteratively.Value)) {
													if (toReplace.Matches(abc.A, ref myTextRegExp1, true, engine != null && engine.WorkingLanguage != null && engine.WorkingLanguage.JC == 33, true)) {
														if (textReplacement.Matches(abc.B, ref myTextRegExp2, true, engine != null && engine.WorkingLanguage != null && engine.WorkingLanguage.JC == 33, true)) {
															if (regularExpression.Matches(abc.A, ref regularExpressionRegExp, true, engine != null && engine.WorkingLanguage != null && engine.WorkingLanguage.JC == 33, true)) {
																if (regularExpressionReplacement.Matches(abc.B, ref regularExpressionReplacementRegExp, true, engine != null && engine.WorkingLanguage != null && engine.WorkingLanguage.JC == 33, true)) {
																	// Term tag and semantic are compared by reference to
																	// the rule's own objects, so only the same instance
																	// matches.
																	if (this.selectedTermTag == null ||
																			(this.selectedTermTag != null && this.selectedTermTag == abc.Term_Tag)) {
																		if (this.selectedSemantic == null ||
																			(this.selectedSemantic != null && this.selectedSemantic == abc.Semantics)) {

																			success = true;
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
						// count goes up each time the predicate passes an item.
						if (success) {
							count++;
						}
						return success;
					};
				}));
			}

			// Returns count as it stands when the Filter has been installed.
			return count;
		}
		/// <summary>
		/// Casts the selected value straight to ABCTypes, so the combo's ValueMember "Id" has to
		/// hold values of that enum type.
		/// </summary>
		private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			ABCTypes type = (ABCTypes)this.typeComboBox.SelectedValue;
			this.AbcTypeChanged(type);
		}
		/// <summary>
		/// British types switch to the number and multiplier filters and lock the regex, term tag,
		/// semantic, order and text filters. Every other type does the reverse.
		/// </summary>
		private void AbcTypeChanged(ABCTypes abcType) {
			bool isBritish = (abcType == ABCTypes.British);
			this.numberUpDown.Visible = isBritish;
			this.numberWrittenLetterLabel.Visible = isBritish;
			this.numberCheckBox.Visible = isBritish;
			this.multiplierCheckBox.Visible = isBritish;
			//Expresiones regulares
			this.regularExpressionLabel.Visible = !isBritish;
			this.regularExpressionTextBox.Visible = !isBritish;
			this.regularExpressionReplacementLabel.Visible = !isBritish;
			//Termtag
			this.termTagLabel.Enabled = !isBritish;
			this.termTagTextBox.Enabled = !isBritish;
			this.selectTermTagButton.Enabled = !isBritish;
			this.cancelTermTagButton.Enabled = !isBritish;
			//Semantic
			this.semanticLabel.Enabled = !isBritish;
			this.semanticTextBox.Enabled = !isBritish;
			this.selectSemanticButton.Enabled = !isBritish;
			this.cancelSemanticButton.Enabled = !isBritish;
			//Inicio tratamiento
			this.orderLabel.Enabled = !isBritish;
			this.orderLowerThanCheckBox.Enabled = !isBritish;
			this.orderGreaterThanCheckBox.Enabled = !isBritish;
			this.orderEqualsCheckBox.Enabled = !isBritish;
			// Undefined leaves the order up-downs in their current state. For example, a checked
			// order-equals box under Undefined does not re-enable its up-down here.
			if (abcType != ABCTypes.Undefined) {
				this.orderLowerThanNumericUpDown.Enabled = this.orderLowerThanCheckBox.Checked && !isBritish;
				this.orderGreaterThanNumericUpDown.Enabled = this.orderGreaterThanCheckBox.Checked && !isBritish;
				this.orderEqualsNumericUpDown.Enabled = this.orderEqualsCheckBox.Checked && !isBritish;
			}
			this.toBeReplacedLabel.Enabled = !isBritish;
			this.toReplaceTextBox.Enabled = !isBritish;
			this.replacementLabel.Enabled = !isBritish;
			this.replacementTextBox.Enabled = !isBritish;
			//RunIteratively
			this.runIterativelyCheckBox.Visible = !isBritish;
		}


		//
		//Checkbox identificador
		//
		private void identificatorCheckBox_CheckedChanged(object sender, EventArgs e) {
			//Si se ha pulsado enabled activa la selección del igual
			this.idEqualsNumericUpDown.Enabled = this.idEqualsCheckBox.Checked;
			// Unchecking a filter also resets its value to 0, so a re-enabled filter starts from
			// zero.
			if (!this.idEqualsNumericUpDown.Enabled) {
				this.idEqualsNumericUpDown.Value = 0;
			}
			this.RefreshFiltersOnId(this.idEqualsCheckBox);
		}
		private void idGreaterThanCheckBox_CheckedChanged(object sender, EventArgs e) {
			//Si se ha pulsado enabled activa la selección del mayor que
			this.idGreaterNumericUpDown.Enabled = this.idGreaterThanCheckBox.Checked;
			if (!this.idGreaterNumericUpDown.Enabled) {
				this.idGreaterNumericUpDown.Value = 0;
			}
			this.RefreshFiltersOnId(this.idGreaterThanCheckBox);
		}
		private void idLowerThanCheckBox_CheckedChanged(object sender, EventArgs e) {
			//Si se ha pulsado enabled activa la selección del menor que
			this.idLowerNumericUpDown.Enabled = this.idLowerThanCheckBox.Checked;
			if (!this.idLowerNumericUpDown.Enabled) {
				this.idLowerNumericUpDown.Value = 0;
			}
			this.RefreshFiltersOnId(this.idLowerThanCheckBox);
		}

		/// <summary>
		/// Keeps only one id filter active: checking one unchecks the other two. Those changes
		/// raise their own CheckedChanged handlers, which reset their up-downs and end here without
		/// matching any branch, because their boxes are now unchecked.
		/// </summary>
		private void RefreshFiltersOnId(CheckBox lastIdCheckBoxUsed) {
			if (object.ReferenceEquals(lastIdCheckBoxUsed, this.idGreaterThanCheckBox) && this.idGreaterThanCheckBox.Checked) {
				//desactiva opciones no permitidas
				this.idEqualsCheckBox.Checked = false;
				this.idLowerThanCheckBox.Checked = false;
			} else if (object.ReferenceEquals(lastIdCheckBoxUsed, this.idLowerThanCheckBox) && this.idLowerThanCheckBox.Checked) {
				//desactiva opciones no permitidas
				this.idEqualsCheckBox.Checked = false;
				this.idGreaterThanCheckBox.Checked = false;
			} else if (object.ReferenceEquals(lastIdCheckBoxUsed, this.idEqualsCheckBox) && this.idEqualsCheckBox.Checked) {
				//desactiva opciones no permitidas
				this.idLowerThanCheckBox.Checked = false;
				this.idGreaterThanCheckBox.Checked = false;
			}
		}

		//
		//Checkbox orden
		//
		private void orderEqualsCheckBox_CheckedChanged(object sender, EventArgs e) {
			//Si se ha pulsado enabled activa la selección del igual
			this.orderEqualsNumericUpDown.Enabled = this.orderEqualsCheckBox.Checked;
			if (!this.orderEqualsNumericUpDown.Enabled) {
				this.orderEqualsNumericUpDown.Value = 0;
			}
			this.RefreshFiltersOnOrder(this.orderEqualsCheckBox);
		}
		private void greaterThanCheckBox_CheckedChanged(object sender, EventArgs e) {
			//Si se ha pulsado enabled activa la selección del mayor que
			this.orderGreaterThanNumericUpDown.Enabled = this.orderGreaterThanCheckBox.Checked;
			if (!this.orderGreaterThanNumericUpDown.Enabled) {
				this.orderGreaterThanNumericUpDown.Value = 0;
			}
			this.RefreshFiltersOnOrder(this.orderGreaterThanCheckBox);
		}
		private void lowerThanCheckBox_CheckedChanged(object sender, EventArgs e) {
			//Si se ha pulsado enabled activa la selección del menor que
			this.orderLowerThanNumericUpDown.Enabled = this.orderLowerThanCheckBox.Checked;
			if (!this.orderLowerThanNumericUpDown.Enabled) {
				this.orderLowerThanNumericUpDown.Value = 0;
			}
			this.RefreshFiltersOnOrder(this.orderLowerThanCheckBox);
		}
		/// <summary>
		/// Same one-at-a-time rule as RefreshFiltersOnId, applied to the order filters.
		/// </summary>
		private void RefreshFiltersOnOrder(CheckBox lastIdCheckBoxUsed) {
			if (object.ReferenceEquals(lastIdCheckBoxUsed, this.orderGreaterThanCheckBox) && this.orderGreaterThanCheckBox.Checked) {
				//desactiva opciones no permitidas
				this.orderEqualsCheckBox.Checked = false;
				this.orderLowerThanCheckBox.Checked = false;
			} else if (object.ReferenceEquals(lastIdCheckBoxUsed, this.orderLowerThanCheckBox) && this.orderLowerThanCheckBox.Checked) {
				//desactiva opciones no permitidas
				this.orderEqualsCheckBox.Checked = false;
				this.orderGreaterThanCheckBox.Checked = false;
			} else if (object.ReferenceEquals(lastIdCheckBoxUsed, this.orderEqualsCheckBox) && this.orderEqualsCheckBox.Checked) {
				//desactiva opciones no permitidas
				this.orderLowerThanCheckBox.Checked = false;
				this.orderGreaterThanCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// Only enables or resets the number value; the grid is not filtered again until the next
		/// search.
		/// </summary>
		private void numberCheckBox_CheckedChanged(object sender, EventArgs e) {
			//Si se ha pulsado enabled activa la selección del igual
			this.numberUpDown.Enabled = this.numberCheckBox.Checked;
			if (!this.numberCheckBox.Checked) {
				this.numberUpDown.Value = 0;
			}
		}
		#endregion

		#region Term Tag & Semantic

		private void selectTermTagButton_Click(object sender, EventArgs e) {
			this.SelectTermTag(true);
		}
		private void termTagTextBox_Enter(object sender, EventArgs e) {
			this.SelectTermTag(true);
		}
		private void termTagTextBox_Click(object sender, EventArgs e) {
			this.SelectTermTag(true);
		}
		private void cancelTermTagButton_Click(object sender, EventArgs e) {
			this.SelectTermTag(false);
		}
		/// <summary>
		/// true opens the tag picker and keeps the result only when the dialog returns true; false
		/// clears the filter. Focusing or clicking the read-only text box also opens the picker.
		/// </summary>
		private void SelectTermTag(bool select) {
			try {
				if (select) {
					TermTagSelectionWindow selectTermTagFormWPF = new TermTagSelectionWindow();
					selectTermTagFormWPF.Init(dataStore, false, false, false, true, false, false, true, false, null, false);
					// WPF ShowDialog returns a nullable bool, so a closed or cancelled dialog
					// leaves the current tag unchanged.
					if (selectTermTagFormWPF.ShowDialog() == true) {
						this.SelectedTermTag = selectTermTagFormWPF.Term_Tag;
					}
					selectTermTagFormWPF = null;

				} else {
					this.SelectedTermTag = null;
				}
			} catch (Exception exc) {
				Cake.Utilities.LogV15.GetInstance().WriteException(exc);
				this.Cursor = Cursors.Default;
				MessageBox.Show(this, Resources.CANNOT_SELECT_TERM_TAG, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} finally {
				this.Cursor = Cursors.Default;
			}
		}



		private void selectedSemanticButton_Click(object sender, EventArgs e) {
			this.SelectSemantic(true);
		}
		private void selectedSemanticTextBox_Enter(object sender, EventArgs e) {
			this.SelectSemantic(true);
		}
		private void selectedSemanticTextBox_Click(object sender, EventArgs e) {
			this.SelectSemantic(true);
		}
		private void cancelselectedSemanticButton_Click(object sender, EventArgs e) {
			this.SelectSemantic(false);
		}
		/// <summary>
		/// Same flow as SelectTermTag, for the semantic filter.
		/// </summary>
		private void SelectSemantic(bool select) {
			try {
				if (select) {
					SelectSemanticWindow selectSemanticFormWPF = new SelectSemanticWindow();


					// The Init flags are passed through exactly as the picker expects them; this
					// control reads only the Semantic result.
					selectSemanticFormWPF.Init(this.dataStore, false, true, false, true, true, false, false, true, false, null, false, false, false, null, null, false);
					if (selectSemanticFormWPF.ShowDialog() == true) {
						this.SelectedSemantic = selectSemanticFormWPF.Semantic;
					}
					selectSemanticFormWPF = null;

				} else {
					this.SelectedSemantic = null;
				}
			} catch (Exception exc) {
				Cake.Utilities.LogV15.GetInstance().WriteException(exc);
				this.Cursor = Cursors.Default;
				MessageBox.Show(this, Resources.CANNOT_SELECT_SEMANTIC, Program.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} finally {
				this.Cursor = Cursors.Default;
			}
		}
		#endregion


		/// <summary>
		/// Puts every filter back into its pass-all state and filters again, which shows all rules.
		/// </summary>
		private void Refresh_Click(object sender, System.Windows.RoutedEventArgs e) {
			this.idEqualsCheckBox.CheckState = CheckState.Unchecked;
			this.idEqualsNumericUpDown.Value = 0;
			this.idGreaterThanCheckBox.CheckState = CheckState.Unchecked;
			this.idLowerThanCheckBox.CheckState = CheckState.Unchecked;
			this.orderEqualsCheckBox.CheckState = CheckState.Unchecked;
			this.enabledCheckBox.CheckState = CheckState.Indeterminate;
			// Index 0 raises SelectedIndexChanged, so AbcTypeChanged runs again for the first type
			// in the list.
			this.typeComboBox.SelectedIndex = 0;
			this.orderGreaterThanCheckBox.CheckState = CheckState.Unchecked;
			this.orderLowerThanCheckBox.CheckState = CheckState.Unchecked;
			this.toReplaceTextBox.Text = string.Empty;
			this.replacementTextBox.Text = string.Empty;
			this.regularExpressionTextBox.Text = string.Empty;
			this.numberCheckBox.CheckState = CheckState.Unchecked;
			this.regularExpressionReplacementTextBox.Text = string.Empty;
			this.termTagTextBox.Text = string.Empty;
			// Assigning the backing fields and clearing the boxes directly gives the same result
			// as setting the properties to null.
			this.selectedTermTag = null;
			this.semanticTextBox.Text = string.Empty;
			this.selectedSemantic = null;
			//RunItaretively
			this.multiplierCheckBox.CheckState = CheckState.Indeterminate;
			this.runIterativelyCheckBox.CheckState = CheckState.Indeterminate;

			this.ApplyFiltersInView();
		}
		/// <summary>
		/// Filters again with the current filter control values.
		/// </summary>
		public override void Refresh() {
			this.ApplyFiltersInView();
		}

		private void TokenizationRulesDatagridWPF_PreviewKeyDown(object sender, KeyEventArgs e) {
			// F2 edits the current row; Ctrl+C copies only when Control is the only modifier held,
			// so Ctrl+Shift+C is ignored.
			if (e.Key == Key.F2) {
				this.EditTokenizationRule();
			} else if (e.Key == Key.C && Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control) {
				this.ElementHostDataGrid.TokenizationRulesDatagridWPF.CopyContentToClipboard();
			}
		}



		/// <summary>
		/// Subscribed only when not in selector mode; the check here guards that same rule a second
		/// time.
		/// </summary>
		private void TokenizationRulesDataGridDoubleClick(object sender, EventArgs e) {
			if (!selector) {
				this.EditTokenizationRule();
			}
		}
		/// <summary>
		/// Passes straight through to the hosted grid's checkbox reset.
		/// </summary>
		public void ClearPropertiesCheckbox() {
			this.ElementHostDataGrid.ClearPropertiesCheckbox();
		}

		private void AnimatedSplitter_ExpandOrCollapseFilters(object sender, EventArgs e) {
			this.ExpandOrCollapseFilter();
		}
	}
}
