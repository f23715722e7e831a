/*
 * A WPF dialog that hosts a term-selection user control, sets it up for one of several selection
 * modes and hands the chosen terms back to the caller through DialogResult and
 * SelectedTermsCheckbox. Each Init overload passes a data store and mode flags to
 * SelectTermUserControl.Init and may wire the control's double-click or select events to the
 * window's accept handlers. Accept reads the terms from the control according to the
 * single-selection flag or the thesaurus selector stored by Init. Closing without a true result
 * clears per-mode checkbox state, or the report dictionaries held in StringConstants. Init should
 * run before the window is shown, because enumTs and internalcanCheckOnlyOne drive both Accept and
 * the cleanup.
 */
namespace KnowledgeManager.PL.Terminology {
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using Cake.DomainReuser.BLL;
	using Cake.Engine;
	using Cake.Indexer;
	using Cake.Utilities;
	using Base;
	using System.ComponentModel;
	using KnowledgeManager.PL.Thesaurus;

	/// <summary>
	/// Lógica de interacción para SelectTermsWindow.xaml
	/// </summary>
	public partial class SelectTermsWindow : Window {
		/// <summary>
		/// Only the filter-based Init overload adds this delegate to the control, and it adds the
		/// invocation list as it is at that moment, so handlers attached afterwards are not
		/// forwarded.
		/// </summary>
		public EventHandler RefreshOtherTerminologyForms;
		/// <summary>
		/// Raised by RefreshIntegrity, with this window as sender, whenever the hosted control
		/// raises its own RefreshIntegrity event.
		/// </summary>
		public EventHandler needRefreshIntegrity = null;
		public HashSet<Term> SelectedTerms {
			get {
				return SelectTermUserControl.SelectedTerms;
			}
		}
		public Term SelectedTerm {
			get {
				return SelectTermUserControl.SelectedTerm;
			}
		}
		/// <summary>
		/// Filled only by Accept; until then it stays null.
		/// </summary>
		HashSet<Term> selectedTermsCheckbox;
		public HashSet<Term> SelectedTermsCheckbox => selectedTermsCheckbox;
		EnumThesaurusSelector enumTs;
		/// <summary>
		/// Stops Close_Internal from running its cleanup and Close a second time.
		/// </summary>
		bool close = false;
		bool internalcanCheckOnlyOne = false;
		public SelectTermsWindow() {
			this.InitializeComponent();
			this.SelectTermUserControl.RefreshIntegrity += RefreshIntegrity;
			this.Icon = WindowExtension.GetCurrentExeIconForWPF();
			Window tmpWindow = WindowExtension.GetActiveWindow();
			if (tmpWindow != null) this.Owner = tmpWindow; //la ventana que se hace visible por el evento load en usercontrol es esta. la ventana activa en este momento es form principal y esto es lo que ponia como owner
		}
		/// <summary>
		/// The tag is put on the filter host before Init, so the control starts in KM mode with
		/// that filter already applied.
		/// </summary>
		public bool InitWithTermTag(DataStore dataStore, Term_Tag termTag) {
			bool returnValue = true;
			if (returnValue) {
				this.SelectTermUserControl.ElementHostFilterControl.SelectedTermTag = termTag;
				this.SelectTermUserControl.Init(dataStore, false, true, false, EnumThesaurusSelector.KM);
			}
			return returnValue;
		}
		public bool Init(DataStore dataStore) {
			bool returnValue = true;
			if (returnValue) {
				this.SelectTermUserControl.Init(dataStore, false, true, false, EnumThesaurusSelector.KM);
			}
			return returnValue;
		}
		/// <summary>
		/// Wraps the engine in a new DataStore whose other parts are null and whose time is now,
		/// stores it on the control, and then uses the DataStore overload.
		/// </summary>
		public bool Init(CAKEEngine engine, EnumThesaurusSelector enumTs, Dictionary<Term, string> totalOccurrences, Dictionary<Term, string> termOccurrences, Dictionary<Term, string> childOccurrences, HashSet<Term> selectedTerms, bool canCheckOnlyOne = false) {
			this.SelectTermUserControl.dataStore = new DataStore(engine, null, null, null, DateTime.Now);
			return this.Init(SelectTermUserControl.dataStore, enumTs, totalOccurrences, termOccurrences, childOccurrences, selectedTerms, canCheckOnlyOne);
		}
		/// <summary>
		/// The dictionary's values are copied into a HashSet, so a term that appears under several
		/// keys is passed only once; a double-click in the control then accepts the dialog.
		/// </summary>
		public bool Init(Indexer indexer, CakeIntegerDictionary<Term> termsInCakeIntegerDictionary) {
			this.SelectTermUserControl.dataStore = new DataStore(indexer.Repository, null, indexer, null, DateTime.Now);
			bool returnValue = true;
			if (returnValue) {
				this.SelectTermUserControl.OnDoubleClickWhenAuthoring += selectTerms1_OnDoubleClickWhenAuthoring;
				HashSet<Term> allTermsInTermsBelongsSemanticThesaurus = new HashSet<Term>();
				foreach (var item in termsInCakeIntegerDictionary.Values) {
					allTermsInTermsBelongsSemanticThesaurus.Add(item);
				}

				acceptButton.Visibility = Visibility.Visible;
				this.SelectTermUserControl.Init(this.SelectTermUserControl.dataStore, false, false, false, EnumThesaurusSelector.ThesaurusSelectorForQUARINOR, allTermsInTermsBelongsSemanticThesaurus, true);
			}
			return returnValue;

		}

		/// <summary>
		/// In report mode the three occurrence dictionaries are published through static
		/// StringConstants properties, and ClearPropertiesCheckbox clears them again when the
		/// dialog is left.
		/// </summary>
		public bool Init(DataStore dataStore, EnumThesaurusSelector enumTs, Dictionary<Term, string> totalOccurrences, Dictionary<Term, string> termOccurrences, Dictionary<Term, string> childOccurrences, HashSet<Term> selectedTerms, bool canCheckOnlyOne = false) {
			bool returnValue = true;
			if (returnValue) {
				internalcanCheckOnlyOne = canCheckOnlyOne;
				if (canCheckOnlyOne) this.SelectTermUserControl.OnDoubleClickWhenSelectingOneTerm += this.selectTerms1_OnDoubleClickWhenSelectingOneTerm;
				this.enumTs = enumTs;
				if (enumTs == EnumThesaurusSelector.ThesaurusReport) {
					this.Title = Properties.Resources.Report;
					acceptButton.Visibility = Visibility.Visible;
					StringConstants.TotalOccurrencesThesaurus = totalOccurrences;
					StringConstants.TermOccurrencesThesaurus = termOccurrences;
					StringConstants.ChildOccurrencesThesaurus = childOccurrences;
				} else {
					this.Title = Properties.Resources.TerminologySelector;
					acceptButton.Visibility = Visibility.Visible;
				}
				this.SelectTermUserControl.Init(dataStore, false, false, false, enumTs, selectedTerms, false, canCheckOnlyOne);
			}
			return returnValue;
		}

		public bool Init(DataStore dataStore, SelectTermsUC selectTermsinMainForm, int? identifierEqualsTo, int? identifierLowerThan, int? identifierGreaterThan, string term, Term_Tag tag, Language languageFilter, SemanticItem semantic, bool? isDomain, bool? flag1, bool? flag2, bool? flag3, bool? flag4, bool? synchronizes, bool? frequenciesGreatherThan0, AdvancedTermFilters filters, bool unclassifiedTerms, bool viewFrequencies, bool searchInANewFormVisible) {
			bool returnValue = true;
			if (returnValue) {
				SelectTermUserControl.RefreshOtherTerminologyForms += RefreshOtherTerminologyForms;
				this.SelectTermUserControl.Init(dataStore, selectTermsinMainForm, identifierEqualsTo, identifierLowerThan, identifierGreaterThan, term, tag, languageFilter, semantic, isDomain, flag1, flag2, flag3, flag4, synchronizes, frequenciesGreatherThan0, filters, unclassifiedTerms, viewFrequencies, searchInANewFormVisible);
			}
			return returnValue;
		}
		/// <summary>
		/// When frequencies are hidden, the control's SelectTermInForm event runs Accept just as
		/// the accept button does.
		/// </summary>
		public bool Init(DataStore dataStore, bool viewFrequencies, bool isAuthoring = false) {
			bool returnValue = true;
			if (returnValue) {
				if (isAuthoring) this.SelectTermUserControl.OnDoubleClickWhenAuthoring += this.selectTerms1_OnDoubleClickWhenAuthoring;
				if (!viewFrequencies) {

					acceptButton.Visibility = Visibility.Visible;
					this.SelectTermUserControl.SelectTermInForm += acceptButton_Click_1;
				}
				this.SelectTermUserControl.Init(dataStore, false, false, viewFrequencies, EnumThesaurusSelector.KM, null, isAuthoring);
			}
			return returnValue;
		}
		/// <summary>
		/// Setting DialogResult throws when the window was not opened with ShowDialog; in that case
		/// the window is closed directly instead.
		/// </summary>
		private void selectTerms1_OnDoubleClickWhenAuthoring(object sender, EventArgs e) {
			try {
				this.DialogResult = true;
			} catch (Exception) {
				this.Close();
			}
		}
		private void selectTerms1_OnDoubleClickWhenSelectingOneTerm(object sender, EventArgs e) {
			try {
				Accept();
			} catch (Exception) {
				this.Close();
			}
		}

		private void acceptButton_Click_1(object sender, EventArgs e) {
			Accept();
		}

		/// <summary>
		/// Example: in single-selection mode with two terms checked, the count is 2, so the
		/// checkbox state is kept, a warning is shown and the window stays open; with exactly one
		/// term checked, the state is cleared and the dialog returns true. In a mode not listed
		/// here, such as KM, the set keeps its previous value.
		/// </summary>
		private void Accept() {
			if (internalcanCheckOnlyOne) {
				selectedTermsCheckbox = SelectTermUserControl.GetSelectedTerms();
			} else if (enumTs == EnumThesaurusSelector.ThesaurusSelector) {
				selectedTermsCheckbox = SelectTermUserControl.GetSelectedTermsFromCheckbox();
			} else if (enumTs == EnumThesaurusSelector.ThesaurusSelectorWithModels) {
				selectedTermsCheckbox = SelectTermUserControl.GetSelectedTermsWithModels();
			} else if (enumTs == EnumThesaurusSelector.ThesaurusSelectorWithMetaproperties) {
				selectedTermsCheckbox = SelectTermUserControl.GetSelectedTermsWithMetas();
			}

			// The state is kept when a single-selection check fails, so the user can correct the
			// choice without losing the checked terms.
			if (!internalcanCheckOnlyOne || selectedTermsCheckbox.Count == 1) ClearPropertiesCheckbox();
			if (internalcanCheckOnlyOne) {
				if (selectedTermsCheckbox.Count == 1) {
					try {
						this.DialogResult = true;
					} catch (Exception) {
						this.Close();
					}
				} else {
					MessageBox.Show(this, Properties.Resources.ONLYONETERM, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}
			} else {
				try {
					this.DialogResult = true;
				} catch (Exception) {
					this.Close();
				}
			}
		}
		/// <summary>
		/// Any close that does not carry a true result, such as the title-bar button, runs the same
		/// cleanup as the close button.
		/// </summary>
		private void mySelectTermsWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if (this.DialogResult != true) {
				CloseButtonForm();
			}
		}

		private void closeButton_Click_1(object sender, RoutedEventArgs e) {
			Close_Internal();
		}

		/// <summary>
		/// KM mode has no checkbox or report state to clear; any error from setting DialogResult on
		/// a non-modal window is ignored.
		/// </summary>
		private void CloseButtonForm() {
			if (enumTs != EnumThesaurusSelector.KM) {
				ClearPropertiesCheckbox();
			}
			try {
				this.DialogResult = false;
			} catch (Exception) {
			}
		}

		/// <summary>
		/// The flag is set before Close, because Close raises Closing, which runs CloseButtonForm
		/// again while DialogResult is not true.
		/// </summary>
		private void Close_Internal() {
			if (!close) {
				CloseButtonForm();
				close = true;
				this.Close();
			}
		}
		/// <summary>
		/// Selector modes clear checkbox properties in the control, report mode clears the static
		/// occurrence dictionaries, and other modes do nothing.
		/// </summary>
		private void ClearPropertiesCheckbox() {
			if (enumTs == EnumThesaurusSelector.ThesaurusSelector || enumTs == EnumThesaurusSelector.ThesaurusSelectorWithModels || enumTs == EnumThesaurusSelector.ThesaurusSelectorWithMetaproperties) {
				SelectTermUserControl.ClearPropertiesCheckbox();
			} else if (enumTs == EnumThesaurusSelector.ThesaurusReport) {
				StringConstants.ClearDictionaryThesaurus();
			}
		}

		private void RefreshIntegrity(object sender, EventArgs e) {
			needRefreshIntegrity?.Invoke(this, null);
		}
		/// <summary>
		/// Delegates the refresh to the hosted control.
		/// </summary>
		public void Refresh() {
			this.SelectTermUserControl.Refresh();
		}
	}
}
