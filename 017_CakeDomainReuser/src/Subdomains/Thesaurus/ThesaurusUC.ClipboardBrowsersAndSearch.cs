/*
 * Implements the keyboard and context-menu copy, cut and paste of terms in the thesaurus tree, the
 * user-defined web search engines menu, the web search for the selected term, and the tree refresh
 * and text search that switch the tree in and out of a filtered view. Copy and cut store the
 * source term, its parent and a drop effect in shared fields, and a later paste hands them to
 * DropTerm. Search engine names and URLs live in a settings file, and the menu is rebuilt from
 * that file after each add or delete. The menu item's header is the key that picks the URL, and
 * the three saved web search options pick which of eight query builders add quoted names of
 * children, parents and synonyms. Search saves the tree expansion state, sets a filtering template
 * for the current selector mode, counts the matching terms and enables removeFilter. An enabled
 * removeFilter marks search mode: refresh leaves it and copy, cut and paste do nothing while it is
 * on.
 */
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Browsers;
using Cake.Engine;
using Cake.SpecialSentenceManager.UI;
using Cake.ThesaurusLibrary.My;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.Thesaurus.RelationshipEdition;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Text.RegularExpressions;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
	public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF
	{
		#region CopyCutAndPasteTerm
		/// <summary>
		/// Handles both Ctrl+C/X/V and the matching context-menu commands. When
		/// isOptionToMenucontextual is true the letter key alone is enough and the Ctrl modifier is
		/// not checked. Copy and cut only record state, and nothing moves until a paste.
		/// </summary>
		private void CopyCutAndPasteTermCompositeObservable(Key key, bool isOptionToMenucontextual, object originalSource)
		{
			// Works only in plain thesaurus mode with a selected term and no active search filter.
			// An enabled removeFilter button means the tree is showing search results.
			if ((selectedKE != null) && (enumTS == EnumThesaurusSelector.Thesaurus) &&  !ThesaurusHierarchy.removeFilter.IsEnabled) //--- Disable in Search mode 
			{
                //--- Copy 
                if (((key == Key.C) && ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)) || (isOptionToMenucontextual && (key == Key.C)))
				{
					// The source term and its parent stay in fields until a later paste, so they
					// survive any change of selection in between.
					sourceKE = selectedKE;
					// Fills sourceParentKE from the tree item the key or menu event came from, and
					// the choice of drop effect just below depends on it.
					GetSourceParentFromSourceTreeViewItem(originalSource);
					// A copied term with no parent is treated as a move. A copied term with a
					// parent is added under the paste target as an extra parent, and the source
					// link is kept.
					if (sourceParentKE == null)
					{
						finalDropEffect = DragDropEffects.Move;
					}
					else
					{
						finalDropEffect = DragDropEffects.Copy;
					}
					if (sourceKE != null)
					{
						// Places the term's display name on the system clipboard so it can also be
						// pasted as text elsewhere. The term transfer itself uses the stored
						// fields.
						System.Windows.Clipboard.SetText(sourceKE.Term.NormalizedNameFormat);
					}
                    // Arms the paste, which is ignored unless a copy or cut has set this flag
                    // first.
                    keyboardFunctionDragAndDrop = true;
				}
                //--- Cut 
                else if (((key == Key.X) && ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)) || (isOptionToMenucontextual && (key == Key.X)))
				{
					sourceKE = selectedKE;
					GetSourceParentFromSourceTreeViewItem(originalSource);
					// Cut always moves, with or without a parent, so the term leaves
					// sourceParentKE when pasted.
					finalDropEffect = DragDropEffects.Move;
					if (sourceKE != null)
					{
						System.Windows.Clipboard.SetText(sourceKE.Term.NormalizedNameFormat);
					}
					keyboardFunctionDragAndDrop = true;
				}
                //--- Paste 
				else if (((key == Key.V) && ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)) || (isOptionToMenucontextual && (key == Key.V)))
				{
					// The term selected at paste time becomes the drop target.
					targetKE = selectedKE;
					if ((keyboardFunctionDragAndDrop) && (sourceKE != null) && (targetKE != null))
					{
						// Sends the stored source, target, parent and effect through the same
						// DropTerm path as mouse drag and drop. The flag is not cleared, so
						// pasting again repeats the operation with the same source.
						DropTerm(sourceKE, targetKE, sourceParentKE, finalDropEffect, dragFromVocabulary.GetValueOrDefault(false), createNewTerm, isTopTerm);
					}
				}
			}
		} 
		#endregion

		#region options

		private void ThesaurusTooltipOptions_Click(object sender, RoutedEventArgs e)
		{
			ShowThesaurusTooltipOptions();
		}

		/// <summary>
		/// Opens the tooltip configuration dialog on the data store. On OK every term raises a
		/// property change so bound tooltips read the new settings.
		/// </summary>
		private void ShowThesaurusTooltipOptions()
		{
			Thesaurus.TooltipOptions tooltipConfigWindow = new Thesaurus.TooltipOptions();
			tooltipConfigWindow.Init(this.dataStore);
			if (tooltipConfigWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// AllTerms may return null or an empty collection, and both skip the notification
				// loop.
				var listThesaurus = this.dataStore.Vocabulary.ThesaurusRepository.AllTerms();
				if ((listThesaurus != null) && (listThesaurus.Count > 0))
				{
					foreach (Term term in listThesaurus.Values)
					{
						// Each term notifies about itself, which refreshes every view bound to
						// that term, not only the tree.
						term.NotifyMySelfPropertyChanged();
					}
				}
			}
		}

		#endregion
		
		private void AddSearchEngine_Click(object sender, RoutedEventArgs e)
		{
			AddBrowser();
		}

		private void DeleteSearchEngine_Click(object sender, RoutedEventArgs e)
		{
			DeleteBrowser();
		}

		private void SearchOptions_Click(object sender, RoutedEventArgs e)
		{
			SearchBrowserOptions();
		}

		/// <summary>
		/// Shared click handler for every dynamically built search engine menu item. The sender's
		/// Header holds the engine name used to look up the URL.
		/// </summary>
		public void newBrowswerButton_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Controls.MenuItem senderMenuItem = (System.Windows.Controls.MenuItem)sender;
			SearchTermInBrowser(senderMenuItem);
		}

		#region Search Sub Menu
		/// <summary>
		/// Allow add a new Browser
		/// </summary>
		private void AddBrowser()
		{
			// Opens the add dialog and subscribes to its event so the menu is rebuilt when a new
			// engine is saved. Init must run before ShowDialog so the dialog has the data store.
			AddBrowser frm = new AddBrowser();
			frm.addNewBrowser += new AddBrowser.AddNewBrowserEventHandler(frm_addNewBrowser);
			frm.Init(this.dataStore);
			frm.ShowDialog();
		}

		/// <summary>
		/// Builds one menu item for a stored engine name and appends it to the SearchEngines menu
		/// of the tree control.
		/// </summary>
		private void AddBrowser(string nameButton)
		{
			MenuItem nBrowser = new MenuItem();
			// The engine name is used as the Header, and also as the element Name when it is a
			// valid element name. SearchTermInBrowser looks up the URL from the Header, so the
			// Header must stay equal to the stored key.
			try
			{
				nBrowser.Name = nameButton;
			}
			catch (ArgumentException)
			{
			}
			nBrowser.Header = nameButton;
			// Each engine item uses the same handler, which tells engines apart only by the item's
			// Header.
			nBrowser.Click += new RoutedEventHandler(newBrowswerButton_Click);
			this.ThesaurusHierarchy.ThesaurusTreeControl.SearchEngines.Items.Add(nBrowser);
		}

		/// <summary>
		/// Allow delete a Browser
		/// </summary>
		private void DeleteBrowser()
		{
			// Lists the engines currently in the web browser settings file. Each name chosen is
			// removed from that file by name, and the menu is then rebuilt.
			DeleteBrowser frm = new DeleteBrowser();
			frm.Init(Cake.DomainReuser.BLL.ThesaurusWebSearchBrowsers.GetBrowsers(Cake.Engine.GenericLog.GetWebBrowserFileName()));
			// Nothing changes unless the dialog returns OK with at least one engine chosen.
			if ((frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) && (frm.SelectedBrowsers != null) && (frm.SelectedBrowsers.Count > 0))
			{
				foreach (string browser in frm.SelectedBrowsers)
				{
					// Removes the entry whose key is the engine name from the same settings file
					// that GetBrowsers reads.
					TooltipSettings.DeleteSetting(Cake.Engine.GenericLog.GetWebBrowserFileName(), browser);
				}
				this.ReloadBrowserMenuItems();
			}
		}

		/// <summary>
		/// The new name is ignored. The whole menu is rebuilt from the settings file, which already
		/// holds the saved engine.
		/// </summary>
		private void frm_addNewBrowser(string nombre)
		{
			this.ReloadBrowserMenuItems();
		}

		/// <summary>
		/// Clears the menu first so deleted engines disappear and added ones are not duplicated.
		/// The SortedDictionary keys give the menu alphabetical order by engine name.
		/// </summary>
		private void ReloadBrowserMenuItems()
		{
			this.ThesaurusHierarchy.ThesaurusTreeControl.SearchEngines.Items.Clear();
			SortedDictionary<string, string> browsers = Cake.DomainReuser.BLL.ThesaurusWebSearchBrowsers.GetBrowsers(Cake.Engine.GenericLog.GetWebBrowserFileName());
			if ((browsers != null) && (browsers.Count > 0))
			{
				foreach (KeyValuePair<string, string> browser in browsers)
				{
					AddBrowser(browser.Key);
				}
			}
		}

		/// <summary>
		/// Show the options used to search the selected Term in an External Web Browser 
		/// </summary>
		private void SearchBrowserOptions()
		{
			// Opens the dialog that edits the saved web search options. SearchTermInBrowser
			// reloads those options on every search, so changes apply to the next search.
			SearchWebOptions myOptionWebSearchWindow = new SearchWebOptions();
			myOptionWebSearchWindow.Init(this.dataStore);
			myOptionWebSearchWindow.ShowDialog();
		}
		#endregion

		/// <summary>
		/// Search the selected Term in an External Web Browser 
		/// </summary>
		private void SearchTermInBrowser(MenuItem nameBrowser)
		{
			// The menu item's Header is the settings key, so the URL found is the one stored under
			// the engine name. The term query text is appended straight after this URL.
			string defaultUrl = Cake.DomainReuser.BLL.TooltipSettings.GetSetting(Cake.Engine.GenericLog.GetWebBrowserFileName(), (string)nameBrowser.Header);
			string customSearch = null;
			customSearch = null;
			// Reloads the saved options so the include flags reflect the last edit of the options
			// dialog.
			myThesaurusWebSearchOptions.Reload();
			if (selectedKE.Term != null)
			{
				// The three flags give eight cases, and each combination goes to exactly one
				// builder. %22 is a URL-encoded double quote and %20 a space, so every name is
				// sent as a quoted phrase. Example: with URL U and term A and no flags, the result
				// is U%22A%22.
				if (!myThesaurusWebSearchOptions.IncludeChildren & !myThesaurusWebSearchOptions.IncludeParents & !myThesaurusWebSearchOptions.IncludeSynonyms)
				{
					if (selectedKE.Term != null)
					{
						// This case formats the Term object itself rather than its
						// NormalizedNameFormat, as the other builders do.
						customSearch = String.Format("{0}%22{1}%22", defaultUrl, selectedKE.Term);
					}
					else
					{
						customSearch = defaultUrl;
					}
				}
				else if (myThesaurusWebSearchOptions.IncludeChildren & !myThesaurusWebSearchOptions.IncludeParents & !myThesaurusWebSearchOptions.IncludeSynonyms)
				{
					customSearch = OpcionHijos(defaultUrl);
				}
				else if (!myThesaurusWebSearchOptions.IncludeChildren & myThesaurusWebSearchOptions.IncludeParents & !myThesaurusWebSearchOptions.IncludeSynonyms)
				{
					customSearch = OpcionPadre(defaultUrl);
				}
				else if (!myThesaurusWebSearchOptions.IncludeChildren & !myThesaurusWebSearchOptions.IncludeParents & myThesaurusWebSearchOptions.IncludeSynonyms)
				{
					customSearch = OpcionSinonimos(defaultUrl);
				}
				else if ((myThesaurusWebSearchOptions.IncludeChildren) & (myThesaurusWebSearchOptions.IncludeParents) & !(myThesaurusWebSearchOptions.IncludeSynonyms))
				{
					customSearch = OpcionPadreHijos(defaultUrl);
				}
				else if ((myThesaurusWebSearchOptions.IncludeChildren) & !(myThesaurusWebSearchOptions.IncludeParents) & (myThesaurusWebSearchOptions.IncludeSynonyms))
				{
					customSearch = OpcionHijosSinonimos(defaultUrl);
				}
				else if ((!myThesaurusWebSearchOptions.IncludeChildren) & (myThesaurusWebSearchOptions.IncludeParents) & (myThesaurusWebSearchOptions.IncludeSynonyms))
				{
					customSearch = OpcionPadreSinonimos(defaultUrl);
				}
				else if ((myThesaurusWebSearchOptions.IncludeChildren) & (myThesaurusWebSearchOptions.IncludeParents) & (myThesaurusWebSearchOptions.IncludeSynonyms))
				{
					customSearch = OpcionPadreHijosSinonimos(defaultUrl);
				}
				// For that one host the URL-encoded OR and AND are rewritten to its own operators.
				// Replace acts on every occurrence of the letters in the whole URL.
				if (customSearch.Contains("tirantonline.com"))
				{
					if (customSearch.Contains("%20OR%20"))
					{
						customSearch = customSearch.Replace("OR", "|");
					}
					if (customSearch.Contains("%20AND%20"))
					{
						customSearch = customSearch.Replace("AND", "*");
					}
					// Process.Start with a URL opens it in the system's default handler for web
					// addresses.
					System.Diagnostics.Process.Start(customSearch);
				}
				else
				{
					System.Diagnostics.Process.Start(customSearch);
				}
			}
		}

		/// <summary>
		/// Quotes the selected term, then appends OR and the quoted name of each child. Example:
		/// term A with children B and C gives U%22A%22%20OR%20%22B%22%20OR%20%22C%22%20. The
		/// selected term uses NormalizedNameFormat and the children use NormalizedName.
		/// </summary>
		private string OpcionHijos(string DefaultUrl)
		{
			string CustomSearch = null;
			if ((selectedKE.Term != null))
			{
				CustomSearch = String.Format("{0}%22{1}%22%20", DefaultUrl, selectedKE.Term.NormalizedNameFormat);
				// The collection GetAllChildren returns may contain the term itself, which the
				// check below skips so it is not quoted twice.
				CakeIntegerDictionary<Term> children = this.dataStore.Vocabulary.ThesaurusRepository.GetAllChildren(selectedKE.Term);
				foreach (Term child in children.Values)
				{
					if (child != selectedKE.Term)
					{
						CustomSearch = String.Format("{0}OR%20%22{1}%22%20", CustomSearch, child.NormalizedName);
					}
				}
			}
			return CustomSearch;
		}

		/// <summary>
		/// Pairs the term with one ascendant, or quotes the term alone when it has none. Example:
		/// parent P of A gives U%22P%22%20OR%20%22A%22%20, with the parent first.
		/// </summary>
		private string OpcionPadre(string DefaultUrl)
		{
			string CustomSearch = null;
			if ((selectedKE.Term != null))
			{
				HashSet<KE> ascendants = null;
				// The ascendants are those for the relationship type of this thesaurus view, such
				// as generalization or composition.
				ascendants = this.dataStore.Engine.SCM_GetAscendantsForTermAndRelationshipType(selectedKE.Term, this.thesaurusSemantic);
				if (((ascendants == null)) || ((ascendants != null) && (ascendants.Count == 0)))
				{
					CustomSearch = String.Format("{0}%22{1}%22", DefaultUrl, selectedKE.Term.NormalizedNameFormat);
				}
				if ((ascendants != null) && (ascendants.Count > 0))
				{
					// The break keeps only the first ascendant, and HashSet iteration order is not
					// defined, so with several parents which one is used is not fixed.
					foreach (KE term in ascendants)
					{
						CustomSearch = String.Format("{0}%22{1}%22%20OR%20%22{2}%22%20", DefaultUrl, term.Term.NormalizedNameFormat, selectedKE.Term.NormalizedNameFormat);
						break;
					}
				}
			}
			return CustomSearch;
		}

		/// <summary>
		/// Starts from the bare URL and appends the names of all members of the term's synonymy
		/// relationships. The selected term's own name is added without an OR and every other
		/// member with one. Example: A with synonym S, A listed first, gives
		/// U%22A%22%20OR%20%22S%22%20.
		/// </summary>
		private string OpcionSinonimos(string defaultUrl)
		{
			string CustomSearch = defaultUrl;
			if ((selectedKE.Term != null))
			{
				CakeIntegerDictionary<RSHP> myRelationshipCollection = null;
				myRelationshipCollection = this.dataStore.Vocabulary.ThesaurusRepository.GetSynonymyRelationships(selectedKE.Term);
				// Synonyms are expanded only from a term that is not itself a synonym. For a
				// synonym nothing is appended here and the fallback below is used.
				if (!(selectedKE.Term.get_IsSynonym(null)))
				{
					foreach (RSHP rshp in myRelationshipCollection.Values)
					{
						foreach (KE sinonimo in rshp.KEs)
						{
							if (string.Compare(sinonimo.Term.NormalizedNameFormat, selectedKE.Term.NormalizedNameFormat) == 0)
							{
								CustomSearch = String.Format("{0}%22{1}%22%20", CustomSearch, sinonimo.Term.NormalizedNameFormat);
							}
							else
							{
								CustomSearch = String.Format("{0}OR%20%22{1}%22%20", CustomSearch, sinonimo.Term.NormalizedNameFormat);
							}
						}
					}
				}
				// A result still equal to the bare URL means nothing was appended, so the term is
				// quoted alone.
				if (CustomSearch == defaultUrl)
				{
					CustomSearch = String.Format("{0}%22{1}%22%20", CustomSearch, selectedKE.Term.NormalizedNameFormat);
				}
			}
			return CustomSearch;
		}

		/// <summary>
		/// Adds the first ascendant with OR to the children query from OpcionHijos. The ascendant
		/// is formatted from its Term object, not from NormalizedNameFormat.
		/// </summary>
		private string OpcionPadreHijos(string DefaultUrl)
		{
			string CustomSearch = OpcionHijos(DefaultUrl);
			if ((selectedKE.Term != null))
			{
				HashSet<KE> ascendants = null;
				ascendants = this.dataStore.Engine.SCM_GetAscendantsForTermAndRelationshipType(selectedKE.Term, this.thesaurusSemantic);
				if ((ascendants != null) && (ascendants.Count > 0))
				{
					foreach (KE item in ascendants)
					{
						CustomSearch = String.Format("{0}OR%20%22{1}%22%20", CustomSearch, item.Term);
						break;
					}
				}
			}
			return CustomSearch;
		}

		/// <summary>
		/// Adds one ascendant to the synonyms query. The string comparison with the bare URL
		/// decides whether the ascendant opens the query with the term or joins it with OR.
		/// </summary>
		private string OpcionPadreSinonimos(string defaultUrl)
		{
			string CustomSearch = OpcionSinonimos(defaultUrl);
			if ((selectedKE.Term != null))
			{
				HashSet<KE> ascendants = null;
				ascendants = this.dataStore.Engine.SCM_GetAscendantsForTermAndRelationshipType(selectedKE.Term, this.thesaurusSemantic);
				if (((ascendants == null)) || ((ascendants != null) && (ascendants.Count == 0)))
				{
					// This branch runs only if the synonyms query added nothing, and then it
					// quotes the term alone, as OpcionPadre does.
					if (string.Compare(CustomSearch, defaultUrl) == 0)
					{
						CustomSearch = String.Format("{0}%22{1}%22", defaultUrl, selectedKE.Term.NormalizedNameFormat);
					}
				}
				if ((ascendants != null) && (ascendants.Count > 0))
				{
					foreach (KE term in ascendants)
					{
						// Only the first ascendant is used in either branch, because both end in
						// break.
						if (string.Compare(CustomSearch, defaultUrl) == 0)
						{
							CustomSearch = String.Format("{0}%22{1}%22%20OR%20%22{2}%22%20", CustomSearch, term.Term.NormalizedNameFormat, selectedKE.Term.NormalizedNameFormat);
							break;
						}
						else
						{
							CustomSearch = String.Format("{0}OR%20%22{1}%22%20", CustomSearch, term.Term.NormalizedNameFormat);
							break;
						}
					}
				}
			}
			return CustomSearch;
		}

		/// <summary>
		/// Adds every child other than the term to the synonyms query. The first name added to a
		/// bare URL gets no OR prefix and later ones get one.
		/// </summary>
		private string OpcionHijosSinonimos(string defaultUrl)
		{
			string CustomSearch = OpcionSinonimos(defaultUrl);
			if ((selectedKE.Term != null))
			{
				CakeIntegerDictionary<Term> children = this.dataStore.Vocabulary.ThesaurusRepository.GetAllChildren(selectedKE.Term);
				foreach (Term child in children.Values)
				{
					if (child != selectedKE.Term)
					{
						if (string.Compare(CustomSearch, defaultUrl) == 0)
						{
							CustomSearch = String.Format("{0}%22{1}%22%20", CustomSearch, child.NormalizedNameFormat);
						}
						else
						{
							CustomSearch = String.Format("{0}OR%20%22{1}%22%20", CustomSearch, child.NormalizedNameFormat);
						}
					}
				}
			}
			return CustomSearch;
		}

		/// <summary>
		/// Builds children and synonyms through OpcionHijosSinonimos, then adds the first
		/// ascendant. If the query were still the bare URL, the term is quoted before the ascendant
		/// here, the reverse of OpcionPadre's order.
		/// </summary>
		private string OpcionPadreHijosSinonimos(string defaultUrl)
		{
			string CustomSearch = OpcionHijosSinonimos(defaultUrl);
			if ((selectedKE.Term != null))
			{
				HashSet<KE> ascendants = null;
				ascendants = this.dataStore.Engine.SCM_GetAscendantsForTermAndRelationshipType(selectedKE.Term, this.thesaurusSemantic);
				if ((ascendants != null) && (ascendants.Count > 0))
				{
					foreach (KE term in ascendants)
					{
						if (string.Compare(CustomSearch, defaultUrl) == 0)
						{
							CustomSearch = String.Format("{0}%22{1}%22%20OR%20%22{2}%22%20", CustomSearch, selectedKE.Term.NormalizedNameFormat, term.Term.NormalizedNameFormat);
							break;
						}
						else
						{
							CustomSearch = String.Format("{0}OR%20%22{1}%22%20", CustomSearch, term.Term.NormalizedNameFormat);
							break;
						}
					}
				}
			}
			return CustomSearch;
		}

		#region RelationshipTermEdition

		private void EditSelectedTermCardinality_Click(object sender, RoutedEventArgs e)
		{
			this.EditCardinality();
		}

		/// <summary>
		/// Opens the relationship editor for the link between the selected parent and the selected
		/// term, passing the link's RSHP and its two values. Both selections are required.
		/// </summary>
		private void EditCardinality()
		{
			if ((this.selectedFatherKE != null) & (this.selectedKE != null))
			{
				RelationshipWindow frm = new RelationshipWindow();
				// A merge requested from the editor is handled by MergeTerm_WithPreview while the
				// dialog is open. The dialog result itself is not used.
				frm.MergeTerm_WithPreview += new RelationshipWindow.MergeTermEventHandler(MergeTerm_WithPreview);
				frm.Init(this.dataStore, this.thesaurusSemantic, this.selectedFatherKE.Term, this.selectedKE.Term, this.selectedKE.RSHP, this.selectedKE.Value1, this.selectedKE.Value2);
				if (frm.ShowDialog() == true)
				{ }
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// event fires when the ThesaurusTree is expanded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ThesaurusHierarchyWPF_Expanded(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// event fires when the ThesaurusHierarchy refreshfilter button is clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        void ThesaurusHierarchy_RefreshFilterClicked(object sender, RoutedEventArgs e)
        {                                                    
            ThesaurusRefresh();            
        }

		/// <summary>
		/// Sets the rebuild flag before refreshing so ThesaurusRefresh reloads the whole tree
		/// instead of only recomputing the roots.
		/// </summary>
		void ThesaurusRefresh_Click(object sender, RoutedEventArgs e)
		{
			dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM = true; // force rebuild ALL Structures
			ThesaurusRefresh();
		}

		/// <summary>
		/// Leaves search mode, clears the selection fields and the saved node states, captures the
		/// current expansion state, then rebuilds either the whole tree or only the roots. The
		/// captured state is applied again at the end.
		/// </summary>
		private void ThesaurusRefresh()
		{
			if (this.ThesaurusHierarchy.removeFilter.IsEnabled)
			{
				// RemoveFilterSearch runs only when a filter is active, and removeFilter is then
				// forced off either way so later code sees plain tree mode.
				this.RemoveFilterSearch();
			}
			this.ThesaurusHierarchy.removeFilter.IsEnabled = false;
			this.ThesaurusHierarchy.SearchTextBox.Text = String.Empty;
			selectedKE = null;
			lastSelectedKENotFilterView = null;
			selectedFatherKE = null;
			// nodeStates is cleared before the tree state is saved into it again, so no states
			// from a previous refresh stay in it.
			if (nodeStates != null)
			{
				nodeStates.Clear();
			}
			if (!this.ThesaurusHierarchy.removeFilter.IsEnabled)
			{
				DatagridWPFExtensions.CreateSaveStructureForTree(ref nodeStates);
				this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.SaveTreeState(ref nodeStates);
			}
			if (visibleRootKes != null)
			{
				visibleRootKes.Clear();
			}

			// A full LoadTree runs only when the flag was set, by the refresh button or after a
			// save. The flag is reset here so the next plain refresh takes the cheaper path.
			if (dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM)
			{
				LoadTree();               
				dataStore.ReCreateAllStrucutresFromThesaurusAfterSaveKM = false;
			}
			else
			{
				// The cheaper path recomputes the root list from the already loaded ALL_KES and
				// updates the term count label.
				ROOT_KES = ApplyFilterToKeepOnlyRoots(ALL_KES);
				RefreshThesaurusNumberLabel();
			}


			// UpdateLayout first generates the tree containers that RestoreTreeState needs. A
			// failure in either call is logged and does not stop the refresh.
			try
			{
				this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.UpdateLayout();
				this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.RestoreTreeState(lastSelectedKENotFilterView, nodeStates);
			}
			catch (Exception ex)
			{
				GenericLog.GetInstance().WriteException(ex);
			}
			RefreshExportVelButtonVisibility();
		}

		void selectSecondButton_Click(object sender, EventArgs e)
		{
			this.Search();
		}
	
		void ThesaurusHierarchy_SearchTextBoxKeyPressed(object sender, KeyEventArgs e)
		{
			// A null KeyEventArgs also starts a search, so other code can call this handler
			// directly without a key event.
			if ((e == null) || (e.Key == Key.Return))
			{
				Search();
			}
		}

		/// <summary>
		/// Blank text clears the filter. Any other text switches the tree into the filtered view
		/// and warns when no term matches. The wait cursor is reset in finally even when an error
		/// is logged and shown.
		/// </summary>
		private void Search()
		{
			try
			{
				this.Cursor = System.Windows.Input.Cursors.Wait;
				if (string.IsNullOrWhiteSpace(this.ThesaurusHierarchy.SearchTextBox.Text))
				{
					this.RemoveFilterSearch();
				}
				else
				{
					// Remembers the selection from before the search so it can be restored when
					// the filter is removed.
					lastSelectedKENotFilterView = selectedKE;
					// The expansion state is saved only on the way into search mode. A second
					// search while filtered keeps the state from before the first search.
					if (!this.ThesaurusHierarchy.removeFilter.IsEnabled)
					{
						DatagridWPFExtensions.CreateSaveStructureForTree(ref nodeStates);
						this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.SaveTreeState(ref nodeStates);
					}

					RefreshNumberLabelWhenFilterViewEnabled();

					ThesaurusHierarchy.UpdateLayout();
					// Each selector mode uses its own filtering template. Model selector modes
					// choose between three-state and two-state templates, and three-state term and
					// relationship selectors use different three-state templates.
					if (enumTS == EnumThesaurusSelector.Report)
					{
						this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("FilteringDataTemplateTreeView_ReportResults");
					}
					else if ((enumTS == EnumThesaurusSelector.ModelSelector) || (enumTS == EnumThesaurusSelector.ToolBarReport) || (enumTS == EnumThesaurusSelector.ModelSelectorFromTab))
					{
						if (threeState)
						{
							if (isTermSelector)
							{
								this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("FilteringDataTemplateTreeView_ThreeState");
							}
							else
							{
								ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("FilteringRshpDataTemplateTreeView_ThreeState");
							}
						}
						else
						{
							this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("FilteringDataTemplateTreeView_TwoState");
						}
					}
					else if ((enumTS == EnumThesaurusSelector.Connector) || (enumTS == EnumThesaurusSelector.Search))
					{
						this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("FilteringDataTemplateTreeView_OnlyTermsWithModels");
					}
					else if ((enumTS == EnumThesaurusSelector.MetaKnowledgeSelector) || (enumTS == EnumThesaurusSelector.MetaKnowledgeSelectorWithoutRelationship))
					{
						this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("FilteringDataTemplateTreeView_OnlyTermsWithMetas");
					}
					else
					{
						this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("FilteringDataTemplateTreeView");
					}

					// The layout is updated after the template change and before counting.
					this.ThesaurusHierarchy.UpdateLayout();

					// The count of matching terms only decides whether the no-results message
					// appears. Only a count of zero shows the message, and removeFilter is enabled
					// either way.
					var items = ApplyFiltersInFilteredTermsView();
					if (items > 0)
					{
					}
					else
					{
						Cake.Forms.MessageBox.Show(this, Program.BLL.SystemTexts.DialogMessageNoResults, "", Cake.Forms.MessageBoxButton.OK, Cake.Forms.MessageBoxIcon.Information);
					}
					this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.BringSelectedIntoView();
					this.ThesaurusHierarchy.removeFilter.IsEnabled = true;
				}
			}
			catch (Exception ex)
			{
				Cake.Utilities.LogV15.GetInstance().WriteException(ex);
				System.Windows.MessageBox.Show(ex.Message, Cake.ThesaurusLibrary.My.Resources.Resources.MESSAGE_INFORMATION, MessageBoxButton.OK, MessageBoxImage.Warning);
			}
			finally
			{
				this.Cursor = null;
			}
		}

		/// <summary>
		/// Builds an observable dictionary of the KEs in ALL_KES that pass the same tests as
		/// ApplyFiltersInFilteredTermsView, keyed by KE InternalCode. It also applies a root
		/// visibility test while the knowledge cycle is locked.
		/// </summary>
		private CakeIntegerDictionary<KE> ApplyFiltersInFilteredTermsView_NEW()
		{
			CakeIntegerDictionary<KE> filterTermView = new CakeIntegerDictionary<KE>();
			if (!filterTermView.WorksAsObservable)
			{
				filterTermView.WorksAsObservable = true;
			}
			// 2) Filter
			if (ALL_KES != null)
			{
				bool success = false;
				Regex myTextRegExp = null;
				// Tracks term InternalCodes already accepted, so a term reached through several
				// KEs is accepted only once.
				HashSet<int> internalCodesJustAdded = new HashSet<int>();
				KE headTerm = null;
                HashSet<KE> allRoots = null;
				if (this.isTermSelector)
				{
					foreach (KE ke in ALL_KES.Values)
					{
						if ((ke != null) && (ke.Term != null))
						{
							success = !internalCodesJustAdded.Contains(ke.Term.InternalCode);
							if (success)
							{
								// Outside plain thesaurus mode, synonyms are dropped. In thesaurus
								// mode their first head term is checked against the view instead.
								if (ke.Term.get_IsSynonym(null))
								{
									if (enumTS == EnumThesaurusSelector.Thesaurus)
									{
										headTerm = this.dataStore.Engine.SCM_FirstHeadTermForTerm(ke);
									}
									else
									{
										success = false;
									}
								}
								else
								{
									headTerm = ke;
									if ((enumTS == EnumThesaurusSelector.Thesaurus) && (dataStore.Engine.WorkingBLR != null))
									{
                                        // Roots are computed only in thesaurus mode with a
                                        // WorkingBLR, because only then can the lock test below
                                        // use them.
                                        allRoots = this.dataStore.Engine.SCM_GetRoot(ke.Term);
                                    }
								}
								success = success && (headTerm != null);
								if (success)
								{
									success = CheckExistTermInThisThesaurusView(headTerm);
									// When that program setting is on and a non-pivot language is
									// selected, the text is matched against the term's
									// translation, falling back to its own name if it has none.
									// myTextRegExp is passed by ref, so whatever Matches stores
									// there carries over to later KEs.
									if ((Program.Ralsaren) && (this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem != null) && (this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem.GetType() == typeof(Language)))
									{
										if ((Language)this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem != this.dataStore.Engine.PivotLanguage)
										{
											var translatedKE = ke.Term?.GetTranslationKE((Language)this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem);
											if (translatedKE != null)
											{
												success = success && ThesaurusHierarchy.SearchTextBox.Text.Matches(translatedKE.Term.NormalizedName, ref myTextRegExp, true, (this.engine != null) && (this.engine.WorkingLanguage != null) && (this.engine.WorkingLanguage.JC == 33), true);
											}
											else
											{
												success = success && ThesaurusHierarchy.SearchTextBox.Text.Matches(ke.Term.NormalizedName, ref myTextRegExp, true, (this.engine != null) && (this.engine.WorkingLanguage != null) && (this.engine.WorkingLanguage.JC == 33), true);
											}
										}
										else
										{
											success = success && ThesaurusHierarchy.SearchTextBox.Text.Matches(ke.Term.NormalizedName, ref myTextRegExp, true, (this.engine != null) && (this.engine.WorkingLanguage != null) && (this.engine.WorkingLanguage.JC == 33), true);
										}
									}
									else
									{
										success = success && ThesaurusHierarchy.SearchTextBox.Text.Matches(ke.Term.NormalizedName, ref myTextRegExp, true, (this.engine != null) && (this.engine.WorkingLanguage != null) && (this.engine.WorkingLanguage.JC == 33), true);
									}
									if (success)
									{
										internalCodesJustAdded.Add(ke.Term.InternalCode);
										if (!filterTermView.ContainsKey(ke.InternalCode))
										{
                                            // When the knowledge cycle is locked and a WorkingBLR
                                            // exists, a KE is kept only if one of its roots is
                                            // among the visible roots. Otherwise each match is
                                            // kept.
                                            if ((!this.dataStore.Engine.LanguagesRepository.LockKnowledgeCycle.IsLocked) || (this.dataStore.Engine.WorkingBLR == null) )
                                            {
												filterTermView.Add(ke.InternalCode, ke);
                                            }
                                            else
                                            {
                                                if ((allRoots != null) && (!allRoots.IsDisjoint(visibleRootKes)))
                                                {
                                                    filterTermView.Add(ke.InternalCode, ke);
                                                }
                                            }
										}
									}
								}
							}
						}
					}
				}
				else
				{
					// Same tests without the translation step, so the search text is always
					// matched against the term's own normalized name.
					foreach (KE ke in ALL_KES.Values)
					{
						if ((ke != null) && (ke.Term != null))
						{
							success = !internalCodesJustAdded.Contains(ke.Term.InternalCode);
							if (success)
							{
								if (ke.Term.get_IsSynonym(null))
								{
									if (enumTS == EnumThesaurusSelector.Thesaurus)
									{
										headTerm = this.dataStore.Engine.SCM_FirstHeadTermForTerm(ke);
									}
									else
									{
										success = false;
									}
								}
								else
								{
									headTerm = ke;
                                    if ((enumTS == EnumThesaurusSelector.Thesaurus) && (dataStore.Engine.WorkingBLR != null))
                                    {
                                        allRoots = this.dataStore.Engine.SCM_GetRoot(ke.Term);
                                    }
								}
								success = success && (headTerm != null);
								if (success)
								{
									success = CheckExistTermInThisThesaurusView(headTerm);
									success = success && ThesaurusHierarchy.SearchTextBox.Text.Matches(ke.Term.NormalizedName, ref myTextRegExp, true, (this.engine != null) && (this.engine.WorkingLanguage != null) && (this.engine.WorkingLanguage.JC == 33), true);
									if (success)
									{
										internalCodesJustAdded.Add(ke.Term.InternalCode);
										if (!filterTermView.ContainsKey(ke.InternalCode))
										{
                                            if ((!this.dataStore.Engine.LanguagesRepository.LockKnowledgeCycle.IsLocked) || (this.dataStore.Engine.WorkingBLR == null))
                                            {
                                                filterTermView.Add(ke.InternalCode, ke);
                                            }
                                            else
                                            {
                                                if ((allRoots != null) && (!allRoots.IsDisjoint(visibleRootKes)))
                                                {
                                                    filterTermView.Add(ke.InternalCode, ke);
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
			return filterTermView;
		}

		/// <summary>
		/// Apply the conditions to filter the knowledge model
		/// </summary>
		/// <returns></returns>
		private int ApplyFiltersInFilteredTermsView()
		{
			int count = 0;
			if (this.myThesaurusTermsView != null)
			{
				bool success = false;
				Regex myTextRegExp = null;
				HashSet<int> internalCodesJustAdded = new HashSet<int>();
				KE headTerm = null;
				// 2) Filter
				if (isTermSelector)
				{
					// Dispatcher.Invoke blocks until the UI thread has run the enumeration at
					// Background priority, so count is final before the method returns.
					ThesaurusHierarchy.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
					{
						object myObject;
						if (myThesaurusTermsView != null)
						{
							System.Collections.IEnumerator enumerator = myThesaurusTermsView.GetEnumerator();
							while (enumerator.MoveNext())
							{
								myObject = enumerator.Current;
								if ((myObject != null) && (((KE)myObject).Term != null))
								{
									// A term already counted through another KE is skipped, so the
									// result counts distinct terms.
									success = !internalCodesJustAdded.Contains(((KE)myObject).Term.InternalCode);
									if (success)
									{
										if (((KE)myObject).Term.get_IsSynonym(null))
										{
											if (enumTS == EnumThesaurusSelector.Thesaurus)
											{
												headTerm = dataStore.Engine.SCM_FirstHeadTermForTerm((KE)myObject);
											}
											else
											{
												success = false;
											}
										}
										else
										{
											headTerm = (KE)myObject;
										}
										success = success && (headTerm != null);
										if (success)
										{
											// The head term must belong to the structure of this
											// view's semantics, and the result is still filtered
											// by the text on the KE itself.
											success = CheckExistTermInThisThesaurusView(headTerm);
											if ((Program.Ralsaren) && (this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem != null) && (this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem.GetType() == typeof(Language)))
											{
												if ((Language)this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem != this.dataStore.Engine.PivotLanguage)
												{
													var translatedKE = ((KE)myObject).Term?.GetTranslationKE((Language)this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem);
													// With a non-pivot language and no translation,
													// success keeps only the
													// CheckExistTermInThisThesaurusView result and no
													// text test is applied.
													if (translatedKE != null)
													{
														success = success && ThesaurusHierarchy.SearchTextBox.Text.Matches(translatedKE.Term.NormalizedName, ref myTextRegExp, true, (this.engine != null) && (this.engine.WorkingLanguage != null) && (this.engine.WorkingLanguage.JC == 33), true);
													}
												}
												else
												{
													success = success && ThesaurusHierarchy.SearchTextBox.Text.Matches(((KE)myObject).Term.NormalizedName, ref myTextRegExp, true, (this.engine != null) && (this.engine.WorkingLanguage != null) && (this.engine.WorkingLanguage.JC == 33), true);
												}
											}
											else
											{
												success = success && ThesaurusHierarchy.SearchTextBox.Text.Matches(((KE)myObject).Term.NormalizedName, ref myTextRegExp, true, (this.engine != null) && (this.engine.WorkingLanguage != null) && (this.engine.WorkingLanguage.JC == 33), true);
											}
											if (success)
											{
												internalCodesJustAdded.Add(((KE)myObject).Term.InternalCode);
												count++;
											}
										}
									}
								}
							}
						}
					}));
				}
				else
				{
					// Same enumeration without the translation step, for views that are not term
					// selectors.
					ThesaurusHierarchy.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
					{
						object myObject;
						if (myThesaurusTermsView != null)
						{
							System.Collections.IEnumerator enumerator = myThesaurusTermsView.GetEnumerator();
							while (enumerator.MoveNext())
							{
								myObject = enumerator.Current;
								if ((myObject != null) && (((KE)myObject).Term != null))
								{
									success = !internalCodesJustAdded.Contains(((KE)myObject).Term.InternalCode);
									if (success)
									{
										if (((KE)myObject).Term.get_IsSynonym(null))
										{
											if (enumTS == EnumThesaurusSelector.Thesaurus)
											{
												headTerm = dataStore.Engine.SCM_FirstHeadTermForTerm((KE)myObject);
											}
											else
											{
												success = false;
											}
										}
										else
										{
											headTerm = (KE)myObject;
										}
										success = success && (headTerm != null);
										if (success)
										{
											success = CheckExistTermInThisThesaurusView(headTerm);
											success = success && ThesaurusHierarchy.SearchTextBox.Text.Matches(((KE)myObject).Term.NormalizedName, ref myTextRegExp, true, (this.engine != null) && (this.engine.WorkingLanguage != null) && (this.engine.WorkingLanguage.JC == 33), true);
											if (success)
											{
												internalCodesJustAdded.Add(((KE)myObject).Term.InternalCode);
												count++;
											}
										}
									}
								}
							}
						}
					}));
				}
			}
			return count;
		}

		/// <summary>
		/// Check if the passed KE should be in the filtered terms list
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private bool CheckExistTermInThisThesaurusView(KE item)
		{
			bool success = false;
			if (thesaurusSemantic == dataStore.Engine.Semantics_GeneralizationSpecialization)
			{
				success = this.dataStore.Engine.SCM_BelongsToSCM_As_Organizational(item);
			}
			else if (thesaurusSemantic == dataStore.Engine.Semantics_Composition)
			{
				success = this.dataStore.Engine.SCM_BelongsToSCM_As_Compositional(item);
			}
			else if (thesaurusSemantic == this.dataStore.Engine.GenericAssymetricSemantic)
			{
				success = this.dataStore.Engine.SCM_BelongsToSCM_As_SelectedAsymmetricRelationship(item);
			}
			return success;
		}
		#endregion
    }
}
