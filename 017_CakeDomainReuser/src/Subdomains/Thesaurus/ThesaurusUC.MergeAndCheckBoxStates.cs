/*
 * Merges a thesaurus term into another term, and keeps tree checkboxes consistent when the user
 * ticks items in the metadata selector modes. The checkbox handler reads the clicked element from
 * the shared sourceKE field and may ask the user to confirm. It then recovers the pre-click state
 * and computes a new one (SequenceOrderCheckBox with GetPreviousState and GetNextState), pushes
 * state changes up through ancestors (UpdateParentState), and updates _individualSelectedKes. In
 * term-selector mode with a _parentKE, it also creates or deletes metadata relationships.
 * isTermSelector decides whether flags are read from the Term or from the KE itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.DomainReuser.Properties;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;
using MessageBox = System.Windows.MessageBox;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
	public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF
	{
		/// <summary>
		/// Asks the repository to merge the source term, taken under its parent term, into the term
		/// named destinationTermName. It reports the outcome in a message box and returns the
		/// repository's success flag.
		/// </summary>
		private bool MergeTerm(Cake.Engine.KE sourceKE, Cake.Engine.KE sourceParentKE, string destinationTermName)
		{
			string errorMessage = null;
			bool result = false;
			List<Term> deletedTerms = null;
			List<Term> deletedRshpTermValues = null;
			List<Term> addedRshpTermValues = null;
			List<Term> deletedRshp = null;
			List<Term> updatedRshp = null;
			try
			{
				base.Cursor = Cursors.Wait;
				// The wait cursor is reset to null in the finally block, so the inherited cursor
				// comes back even when Term_Merge throws.
				result = dataStore.Vocabulary.ThesaurusRepository.Term_Merge(sourceKE.Term, sourceParentKE.Term, destinationTermName, true, false, out deletedTerms, out deletedRshpTermValues, out addedRshpTermValues, out deletedRshp, out updatedRshp, out errorMessage);
			}
			catch (Exception ex)
			{
				// An exception is reported like a repository failure: its message is shown in the
				// exclamation box and the method returns false.
				errorMessage = ex.Message;
				result = false;
			}
			finally
			{
				base.Cursor = null;
			}
			if (result)
			{
				// A merge that succeeds can still return a non-empty errorMessage, which is then
				// shown as warnings inside the success text.
				if (string.IsNullOrEmpty(errorMessage))
				{
					MessageBox.Show(Properties.Resources.TERM_MERGED_SUCCESSFULLY, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
				else
				{
					MessageBox.Show(string.Format(Properties.Resources.TERM_MERGED_SUCCESSFULLY_WITH_WARNINGS_FORMAT, errorMessage), Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
				}
				// Opened views are refreshed only when the engine resolves the name to at least
				// one term and the repository also finds a thesaurus term for it. Otherwise the
				// method still returns true but refreshes nothing.
				CakeIntegerDictionary<Term> cakeIntegerDictionary = base.engine.Term(destinationTermName, false, true);
				if (cakeIntegerDictionary != null && cakeIntegerDictionary.Count > 0)
				{
					Term thesaurusTermFromNormalizedName = null;
					thesaurusTermFromNormalizedName = dataStore.Vocabulary.ThesaurusRepository.GetThesaurusTermFromNormalizedName(destinationTermName);
					if (thesaurusTermFromNormalizedName != null)
					{
						UpdateAllOpened();
					}
				}
			}
			else
			{
				MessageBox.Show(errorMessage, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			return result;
		}

		private void termThesaurusDetails1_OpenForm(Cake.Engine.KE openFormTerm)
		{
			if (openFormTerm != null)
			{
				ManageOpenedForms(openFormTerm);
			}
		}

		/// <summary>
		/// Among all breadcrumb paths to child, returns the first one that also contains parent,
		/// else the first path. Example: paths [A,B,C] and [D,E,C] with parent E and child C give
		/// [D,E,C]. Returns null when either argument or the breadcrumb list is null.
		/// </summary>
		private List<Cake.Engine.KE> GetCorrectPathToSelectItem(Cake.Engine.KE parent, Cake.Engine.KE child)
		{
			List<Cake.Engine.KE> result = null;
			List<List<Cake.Engine.KE>> list = null;
			if (parent != null && child != null)
			{
				list = dataStore.Vocabulary.ThesaurusRepository.GetBreadCrumb(child);
				if (list != null && list.Count > 0)
				{
					for (int i = 0; i < list.Count; i++)
					{
						// Stops at the first matching path, so when several paths contain both
						// elements the earliest one wins.
						if (result != null)
						{
							break;
						}
						if (list[i].Contains(parent) && list[i].Contains(child))
						{
							result = list[i];
						}
					}
				}
				// For an empty breadcrumb list FirstOrDefault gives null, and the helper below
				// leaves a null path alone.
				if (result == null && list != null)
				{
					result = list.FirstOrDefault();
				}
				ChangeFirstPositionInPathToSelectedItem(result);
			}
			return result;
		}

		/// <summary>
		/// Changes the list in place, so the caller's path is altered. path[0] is replaced by the
		/// visible root KE that has the same term code. If there is no such root, path[0] is kept.
		/// </summary>
		private void ChangeFirstPositionInPathToSelectedItem(List<Cake.Engine.KE> path)
		{
			if (path != null)
			{
				CakeIntegerDictionary<KE> cakeIntegerDictionary = dataStore.Engine.SCM_GetKEsForRelationship_Type(thesaurusSemantic);
				Cake.Engine.KE ke = this.ChangeFirstPositionOfPath(cakeIntegerDictionary, path[0].Term.InternalCode);
				if (ke != null)
				{
					path[0] = ke;
				}
			}
		}

		/// <summary>
		/// Scans the semantic's root KEs in order and returns the first one that is both in
		/// visibleRootKes and carries the given term code. Returns null when rootKes is empty or
		/// nothing matches.
		/// </summary>
		private Cake.Engine.KE ChangeFirstPositionOfPath(CakeIntegerDictionary<KE> rootKes, int internalCodeOfTerm)
		{
			Cake.Engine.KE result = null;
			if (rootKes != null && rootKes.Values != null && rootKes.Values.Count > 0)
			{
				foreach (Cake.Engine.KE current in rootKes.Values)
				{
					if (this.visibleRootKes.Contains(current) && current.Term.InternalCode == internalCodeOfTerm)
					{
						result = current;
						break;
					}
				}
			}
			return result;
		}

		public void Refresh()
		{
			ThesaurusRefresh();
		}


		public void RefreshRelationshipSuggestions()
		{
			UpdateAllOpened();
		}

		/// <summary>
		/// Acts only in the listed metadata selector modes; clicks in any other mode change nothing
		/// here. sourceKE is filled by GetSourceParentFromSourceTreeViewItem and cleared right
		/// after it is copied, so from then on only keSelected refers to the clicked element.
		/// </summary>
		private void ThesaurusHierarchy_TermCheckBox(object sender, RoutedEventArgs e)
		{
			Term term = null;
			GetSourceParentFromSourceTreeViewItem(sender);
			term = sourceKE.Term;
			Cake.Engine.KE keSelected = sourceKE;
			sourceKE = null;
			if (term != null && (enumTS == EnumThesaurusSelector.Metadata || enumTS == EnumThesaurusSelector.MetadataOnIndividual || enumTS == EnumThesaurusSelector.MetadataOnLanguageAssociation || enumTS == EnumThesaurusSelector.MetadataRequirement || enumTS == EnumThesaurusSelector.MetadataOnIndividualRestriction || enumTS == EnumThesaurusSelector.MetadataOnOntology || enumTS == EnumThesaurusSelector.MetadataOnKnowledgeSystem))
			{
				// isChecked here means "apply the toggle", not the checkbox value. It turns false
				// only when the user refuses a removal or the element is deleted in the engine.
				bool isChecked = true;
				if (keSelected != null)
				{
					if (keSelected.Term != null)
					{
						// Confirmation is asked only when a metadata term is being unchecked while
						// a parent KE is set. The WPF checkbox has already changed its value when
						// this event fires.
						if (keSelected.Term.IsMetadata && this._parentKE != null && sender is CheckBox checkBox && checkBox.IsChecked == false)
						{
							if (MessageBox.Show(string.Format(Properties.Resources.CONFIRM_REMOVE_METADATA_RSHP_QUESTION_FORMAT, this._parentKE.Term.NormalizedNameFormat, keSelected.Term.NormalizedNameFormat), Program.AssemblyTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
							{
								isChecked = true;
							}
							else
							{
								// Answering No cancels the toggle and sets the selection flag back
								// to true, on the Term in term-selector mode and on the KE
								// otherwise.
								isChecked = false;
								if (isTermSelector)
								{
									keSelected.Term.SelectedCakeElement = true;
								}
								else
								{

									keSelected.SelectedCakeElement = true;
								}
							}
						}
						else if (keSelected.Term.State == CAKEElementState.Deleted)
						{
							// For an element deleted in the engine, the flag is inverted to undo
							// the click, and a warning is shown instead of applying the toggle.
							isChecked = false;
							if (isTermSelector)
							{
								keSelected.Term.SelectedCakeElement = !keSelected.Term.SelectedCakeElement;
							}
							else
							{

								keSelected.SelectedCakeElement = !keSelected.SelectedCakeElement;
							}
							MessageBox.Show(Properties.Resources.CANNOT_CHECK_OR_UNCHECK_ELEMENT_DUE_TO_DELETE_IN_ENGINE, Program.AssemblyTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
						}
					}
				}
				if (isChecked)
				{
					// The checkbox value and background are recomputed first. Then ancestors and
					// the selection list are updated from the Term flags in term-selector mode, or
					// from the KE flags otherwise.
					this.SequenceOrderCheckBox(sender, keSelected);
					if (isTermSelector)
					{
						this.UpdateParentState(term);
						AddOrRemoveIndividualKes(keSelected);
					}
					else
					{

						this.UpdateParentState(keSelected);
						this.AddOrRemoveIndividualKE(keSelected);
					}
				}
			}
		}

		/// <summary>
		/// On select, adds the KE to _individualSelectedKes. With a parent KE, a metadata term gets
		/// a metadata relationship from the parent. A non-metadata term is appended as a value to
		/// the parent's relationships for each metadata root above it. On deselect, the matching
		/// KEs are removed and their relationships or values are deleted.
		/// </summary>
		private void AddOrRemoveIndividualKes(Cake.Engine.KE keSelected)
		{
			if (keSelected != null)
			{
				if (keSelected.Term.SelectedCakeElement == true)
				{
					this._individualSelectedKes.Add(keSelected);
					if (this._parentKE != null)
					{
						List<RSHP> rshps;
						if (keSelected.Term.IsMetadata)
						{
							rshps = dataStore.Vocabulary.ACC_GetOrCreateMetadataRshp(this._parentKE.Term, keSelected.Term, persistInDatabase: true);
						}
						else
						{
							// Only the root terms flagged IsMetadata are linked. In term-selector
							// mode those roots are also marked selected.
							HashSet<Term> hashSet = dataStore.Engine.SCM_RootTermsForTermAndRelationship_Type(keSelected.Term, thesaurusSemantic);
							if (hashSet != null && hashSet.Count > 0)
							{
								foreach (Term current in hashSet)
								{
									if (current.IsMetadata)
									{
										if (isTermSelector)
										{
											if (current.SelectedCakeElement != true)
											{
												current.SelectedCakeElement = true;
											}
										}
										List<RSHP> list = dataStore.Vocabulary.ACC_GetOrCreateMetadataRshp(this._parentKE.Term, current, persistInDatabase: true);
										if (list != null && list.Count > 0)
										{
											foreach (RSHP rshp in list)
											{
												// Skips relationships that already hold the term as
												// a value, so selecting it again appends no
												// duplicate value.
												if (!dataStore.Vocabulary.ACC_RshpAlreadyContainsTermAsValue(rshp, keSelected.Term))
												{
													KE appendedKE = dataStore.Vocabulary.ACC_AppendTermAsValue(rshp, keSelected.Term);
												}
											}
										}
									}
								}
							}
						}
					}
					// The selection branch ends here; the code below handles deselection.
					return;
				}
				// Matching by Term.InternalCode removes every listed KE that points at the same
				// term, for example one term shown at two places in the tree.
				HashSet<Cake.Engine.KE> kesToRemove = new HashSet<Cake.Engine.KE>();
				foreach (Cake.Engine.KE individualKE in this._individualSelectedKes)
				{
					if (individualKE.Term.InternalCode == keSelected.Term.InternalCode)
					{
						kesToRemove.Add(individualKE);
					}
				}
				// If no listed KE matches, keSelected itself is still processed, so the
				// relationship cleanup on the parent runs anyway.
				if (kesToRemove.Count == 0)
				{
					kesToRemove.Add(keSelected);
				}
				foreach (KE keToRemove in kesToRemove)
				{
					this._individualSelectedKes.Remove(keToRemove);
					if (this._parentKE != null)
					{
						bool deleted = false;
						// Metadata terms delete the parent–keSelected metadata relationship. Other
						// terms delete each removed KE's term as a value, and all of those share
						// the selected term's code.
						if (keSelected.Term.IsMetadata)
						{
							deleted = dataStore.Vocabulary.ACC_DeleteMetadataRshp(this._parentKE.Term, keSelected.Term);
						}
						else
						{
							deleted = dataStore.Vocabulary.ACC_DeleteValueFromRshp(this._parentKE.Term, keToRemove.Term, thesaurusSemantic);
						}
					}
				}
			}
		}

		/// <summary>
		/// KE-level counterpart used outside term-selector mode. It changes only the list, with no
		/// relationship persistence, and matches by the KE's own InternalCode instead of the term
		/// code.
		/// </summary>
		private void AddOrRemoveIndividualKE(Cake.Engine.KE keSelected)
		{
			if (keSelected != null)
			{
				if (keSelected.SelectedCakeElement == true)
				{
					this._individualSelectedKes.Add(keSelected);
					return;
				}
				// Matches are gathered first and removed in a second loop, because standard
				// collections do not allow changes during their own foreach.
				HashSet<Cake.Engine.KE> hashSet = new HashSet<Cake.Engine.KE>();
				foreach (Cake.Engine.KE current in this._individualSelectedKes)
				{
					if (current.InternalCode == keSelected.InternalCode)
					{
						hashSet.Add(current);
					}
				}
				foreach (KE keToRemove in hashSet)
				{
					this._individualSelectedKes.Remove(keToRemove);
				}
			}
		}

		/// <summary>
		/// Recovers the state a WPF checkbox had before the click. A three-state box cycles
		/// false→true→null→false, so the reverse maps current null→true, true→false and false→null.
		/// A two-state box is simply inverted. The brush cleared here is overwritten by the caller.
		/// </summary>
		private bool? GetPreviousState(bool? state, bool isThreeState, ref Brush backgroundColorCheckBox)
		{
			bool? result = false;
			if (isThreeState)
			{
				if (!state.HasValue)
				{
					result = true;
					backgroundColorCheckBox = null;
				}
				else if (state.Value)
				{
					result = false;
					backgroundColorCheckBox = null;
				}
				else
				{
					result = null;
					backgroundColorCheckBox = null;
				}
			}
			else if (state.Value)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Computes the state the click should end in and the highlight brush. For three-state
		/// boxes: null→true, true→false (or null while any descendant is not false), and
		/// false→true. For two-state boxes, true unchecks the children, and otherwise the box
		/// becomes true.
		/// </summary>
		private bool? GetNextState(bool? state, bool isThreeState, ref Brush backgroundColorCheckBox, Cake.Engine.KE keSelected)
		{
			bool? result = false;
			if (isThreeState)
			{
				if (!state.HasValue)
				{
					result = true;
					// A parent term is highlighted LightSkyBlue only when every descendant is
					// selected. A parent with unselected descendants keeps the background that the
					// caller passed in.
					if (base.engine.TermIsParentBySemantic(keSelected.Term, thesaurusSemantic))
					{
						if (this.checkAllStatesChildrenTrue(keSelected.Term))
						{
							backgroundColorCheckBox = Brushes.LightSkyBlue;
							SetBackgroundAndTooltip(keSelected.Term, true);
						}
					}
					else
					{
						backgroundColorCheckBox = null;
						SetBackgroundAndTooltip(keSelected.Term, false);
					}
				}
				else if (state.Value)
				{
					result = false;
					backgroundColorCheckBox = null;
					SetBackgroundAndTooltip(keSelected.Term, false);
					// Example: a previously checked parent with one descendant still true lands on
					// null (indeterminate) instead of false.
					if (backgroundColorCheckBox == null && base.engine.TermIsParentBySemantic(keSelected.Term, thesaurusSemantic))
					{
						if (this.checkStateChildrenSelected(keSelected.Term))
						{
							result = null;
						}
					}
				}
				else
				{
					result = true;
					backgroundColorCheckBox = null;
					SetBackgroundAndTooltip(keSelected.Term, false);
				}
			}
			else if (state.HasValue && state.Value)
			{
				result = false;
				if (keSelected != null)
				{
					// Unchecking in two-state mode also calls ChangeChildrenCheckBox for the
					// selected KE before the highlight is cleared.
					this.ChangeChildrenCheckBox(true, false, keSelected);
				}
				backgroundColorCheckBox = null;
				SetBackgroundAndTooltip(keSelected.Term, false);
			}
			else
			{
				if (base.engine.TermIsParentBySemantic(keSelected.Term, thesaurusSemantic))
				{
					if (this.checkAllStatesChildrenTrue(keSelected.Term))
					{
						backgroundColorCheckBox = Brushes.LightSkyBlue;
						SetBackgroundAndTooltip(keSelected.Term, true);
					}
				}
				else
				{
					backgroundColorCheckBox = null;
					SetBackgroundAndTooltip(keSelected.Term, false);
				}
				result = true;
			}
			return result;
		}

		private void SequenceOrderCheckBox(object sender, Cake.Engine.KE keSelected)
		{
			Brush backgroundColorCheckBox = null;
			bool? previousState = GetPreviousState(((CheckBox)sender).IsChecked, ((CheckBox)sender).IsThreeState, ref backgroundColorCheckBox);
			// The brush is seeded with the checkbox's current background, so branches of
			// GetNextState that assign no brush keep it unchanged.
			backgroundColorCheckBox = ((CheckBox)sender).Background;
			bool? nextState = GetNextState(previousState, ((CheckBox)sender).IsThreeState, ref backgroundColorCheckBox, keSelected);
			((CheckBox)sender).IsChecked = nextState;
			((CheckBox)sender).Background = backgroundColorCheckBox;
		}

		/// <summary>
		/// Returns true when all descendant terms share the first one's flag, whether all true, all
		/// false or all null. Example: {true, true, null} gives false. A null set gives false.
		/// </summary>
		private bool checkAllStatesChildren(Cake.Engine.Term term)
		{
			bool result = false;
			HashSet<Cake.Engine.KE> hashSet = null;
			hashSet = dataStore.Engine.SCM_GetAllDescendantsForTermAndRelationshipType(term, thesaurusSemantic);
			if (hashSet != null)
			{
				bool? selectCakeElement = hashSet.First().Term.SelectedCakeElement;
				foreach (Cake.Engine.KE current in hashSet)
				{
					if (current.Term.SelectedCakeElement.Equals(selectCakeElement))
					{
						result = true;
					}
					else
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// KE-flag variant that needs every descendant to be true. Because !Any is true for an
		/// empty set, a term with no descendants yields true.
		/// </summary>
		private bool CheckAllStatesChildren(Cake.Engine.KE seletedKE)
		{
			bool result = false;
			HashSet<Cake.Engine.KE> hashSet = null;
			hashSet = dataStore.Engine.SCM_GetAllDescendantsForTermAndRelationshipType(seletedKE.Term, thesaurusSemantic);
			if (hashSet != null)
			{
				result = !hashSet.Any((Cake.Engine.KE k) => k.SelectedCakeElement != true);
			}
			return result;
		}

		/// <summary>
		/// Unlike the KE variant, an empty or null descendant set yields false here, since the loop
		/// never sets result.
		/// </summary>
		private bool checkAllStatesChildrenTrue(Cake.Engine.Term term)
		{
			bool result = false;
			HashSet<Cake.Engine.KE> hashSet = null;
			hashSet = dataStore.Engine.SCM_GetAllDescendantsForTermAndRelationshipType(term, thesaurusSemantic);
			if (hashSet != null)
			{
				foreach (Cake.Engine.KE current in hashSet)
				{
					if (current.Term.SelectedCakeElement == true)
					{
						result = true;
					}
					else
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// True as soon as any descendant flag is true or null, which means the subtree is at least
		/// partly selected.
		/// </summary>
		private bool checkStateChildrenSelected(Cake.Engine.Term term)
		{
			bool result = false;
			HashSet<Cake.Engine.KE> hashSet = null;
			hashSet = dataStore.Engine.SCM_GetAllDescendantsForTermAndRelationshipType(term, thesaurusSemantic);
			if (hashSet != null)
			{
				foreach (Cake.Engine.KE current in hashSet)
				{
					if (current.Term.SelectedCakeElement != false)
					{
						result = true;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Runs only when no parent KE is set. It walks the ancestors of a child term and adjusts
		/// each ancestor's flag from its descendants, then recurses upward for ancestors that are
		/// themselves children.
		/// </summary>
		private void UpdateParentState(Cake.Engine.Term termCheckBoxSelected)
		{
			HashSet<Cake.Engine.KE> hashSet = null;
			if (this._parentKE != null)
			{
				return;
			}
			if (base.engine.TermIsChildBySemantic(termCheckBoxSelected, thesaurusSemantic))
			{
				hashSet = dataStore.Engine.SCM_GetAscendantsForTermAndRelationshipType(termCheckBoxSelected, thesaurusSemantic);
				if (hashSet != null && hashSet.Count > 0)
				{
					foreach (Cake.Engine.KE current in hashSet)
					{
						if (this.checkAllStatesChildren(current.Term))
						{
							// With uniform descendants and an unchecked child, a null ancestor
							// becomes false. With a checked child, a false ancestor becomes null
							// and a true ancestor gets the highlight.
							if (!termCheckBoxSelected.SelectedCakeElement.Value)
							{
								if (current.Term.SelectedCakeElement == null)
								{
									current.Term.SelectedCakeElement = false;
									this.SetBackgroundAndTooltip(current.Term, false);
								}
								if (current.Term.SelectedCakeElement == true)
								{
									// Setting true again leaves the flag as it is; the effect is
									// only to refresh the background and tooltip to no highlight.
									current.Term.SelectedCakeElement = true;
									this.SetBackgroundAndTooltip(current.Term, false);
								}
							}
							else
							{
								if (current.Term.SelectedCakeElement == false)
								{
									current.Term.SelectedCakeElement = null;
									this.SetBackgroundAndTooltip(current.Term, false);
								}
								if (current.Term.SelectedCakeElement == true)
								{
									current.Term.SelectedCakeElement = true;
									this.SetBackgroundAndTooltip(current.Term, true);
								}
							}
						}
						else
						{
							// With mixed descendants a false ancestor becomes indeterminate.
							// Example: an ancestor false over {true, false} becomes null, and a
							// highlighted true ancestor loses its highlight.
							if (current.Term.SelectedCakeElement == false)
							{
								current.Term.SelectedCakeElement = null;
								this.SetBackgroundAndTooltip(current.Term, false);
							}
							if (current.Term.SelectedCakeElement == true && current.Term.BackgroundCheckBox == Brushes.LightSkyBlue)
							{
								current.Term.SelectedCakeElement = true;
								this.SetBackgroundAndTooltip(current.Term, false);
							}
						}
						if ((this._parentKE != null && !termCheckBoxSelected.IsMetadata) || base.engine.TermIsChildBySemantic(current.Term, thesaurusSemantic))
						{
							this.UpdateParentState(current.Term);
						}
					}
				}
			}
		}

		/// <summary>
		/// For a KE at concept order 2, finds the concept (order 1) of its relationship. It then
		/// takes that concept's child with the lowest InternalCode for the current semantic and
		/// returns that child's order-1 KE. Returns null otherwise.
		/// </summary>
		private Cake.Engine.KE GetVisualParent(Cake.Engine.KE childKE)
		{
			Cake.Engine.KE result = null;
			if (childKE != null && childKE.Concept_order == 2)
			{
				Cake.Engine.KE conceptKE = childKE.RSHP.KEs.Where((Cake.Engine.KE k) => k.Concept_order == 1).FirstOrDefault<Cake.Engine.KE>();
				if (conceptKE != null)
				{
					Cake.Engine.KE firstChildKE = null;
					if (this.thesaurusSemantic == dataStore.Engine.Semantics_GeneralizationSpecialization)
					{
						firstChildKE = conceptKE.HierarchyChildrenTerms.OrderBy((Cake.Engine.KE c) => c.InternalCode).FirstOrDefault<Cake.Engine.KE>();
					}
					else if (this.thesaurusSemantic == dataStore.Engine.Semantics_Composition)
					{
						firstChildKE = conceptKE.CompositionChildrenTerms.OrderBy((Cake.Engine.KE c) => c.InternalCode).FirstOrDefault<Cake.Engine.KE>();
					}
					else
					{
						firstChildKE = conceptKE.AssymetricalChildrenTerms.OrderBy((Cake.Engine.KE c) => c.InternalCode).FirstOrDefault<Cake.Engine.KE>();
					}
					if (firstChildKE != null)
					{
						result = firstChildKE.RSHP.KEs.Where((Cake.Engine.KE k) => k.Concept_order == 1).FirstOrDefault<Cake.Engine.KE>();
					}
				}
			}
			return result;
		}
	}
}
