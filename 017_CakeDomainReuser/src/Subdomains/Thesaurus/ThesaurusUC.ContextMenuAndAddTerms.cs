/*
 * Builds the thesaurus tree's context menu each time it opens and handles the menu commands that
 * add relationships, children and synonyms or assign clusters to a whole branch.
 * ThesaurusHierarchy_ContextMenuOpening reads the shared selection fields (selectedKE,
 * selectedFatherKE, sourceKE), the selector mode enumTS and thesaurusSemantic, then shows, hides,
 * enables and relabels items on ThesaurusHierarchy.ThesaurusTreeControl in passes where a later
 * pass overrides an earlier one. It also stores selectedGrandFatherKE for the grandfather-related
 * option. The click handlers open modal windows over dataStore and, on OK, refresh the tree
 * through RefreshThesaurusAfterOperation and UpdateAllOpened or ChangeSelectedTerm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;
using KnowledgeManager.PL.Thesaurus.RelationshipEdition;
using System.Windows.Input;
using Cake.DomainReuser.Properties;
using System.Xaml;
using System.Reflection;
using KnowledgeManager.PL.Semantics.SemanticSelection;
using System.Collections.Concurrent;
using Cake.RBS.PL;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Interaction logic for ThesaurusUC.xaml
    /// </summary>
    public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF, IDisposable
    {
        /// <summary>
        /// Order matters here: the mode-specific pass runs first, then ExpandAll, then the
        /// read-only pass, then the Ralsaren pass, then ManageMenuTreeOptionsForImola, so each
        /// later step can overwrite the visibility set by an earlier one.
        /// </summary>
        private void ThesaurusHierarchy_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Cleared on every opening so that a grandfather found for an earlier selection cannot
            // enable the grandfather option for the current one; only the tree-context-menu branch
            // computes it again.
            selectedGrandFatherKE = null;

            bool isThereAtLeastOneItem = ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.Items != null &&
                                         ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.Items.Count > 0;

            // Most items below are enabled from this single flag, which needs both a non-empty
            // tree and a selected tree item; an empty tree or no selection gives false.
            bool enableMainElements = isThereAtLeastOneItem &&
                                      ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.SelectedItem != null;

            // Three cases follow: the tree context menu gets the full editing setup; the
            // CheckThesaurus, CheckAlertTerms and CheckPeerTerms modes skip to the shared steps;
            // any other mode only adjusts the checkbox items.
            if (enumTS == EnumThesaurusSelector.ThesaurusTreeContextMenu)
            {
                // With no selected tree item, the add, model and cluster items are collapsed so
                // the menu only offers selection-independent options.
                if (ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.SelectedItem == null)
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.AddNewSynonym.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.AddNewAssociation.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.SeparatorMoreCommonOptions.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.ModelOptionsSeparator.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.ModelTerm.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.ChangeClustersSeparator.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.ChangeClusterToBranch.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Each item is made visible again only if an earlier opening with no selection
                    // collapsed it, so a selection restores the full menu.
                    if (ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Visibility == Visibility.Collapsed)
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Visibility = Visibility.Visible;
                    }

                    if (ThesaurusHierarchy.ThesaurusTreeControl.AddNewSynonym.Visibility == Visibility.Collapsed)
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.AddNewSynonym.Visibility = Visibility.Visible;
                    }

                    if (ThesaurusHierarchy.ThesaurusTreeControl.AddNewAssociation.Visibility == Visibility.Collapsed)
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.AddNewAssociation.Visibility = Visibility.Visible;
                    }

                    if (ThesaurusHierarchy.ThesaurusTreeControl.SeparatorMoreCommonOptions.Visibility == Visibility.Collapsed)
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.SeparatorMoreCommonOptions.Visibility = Visibility.Visible;
                    }

                    // The separator is restored together with its item because the no-selection
                    // branch collapsed both.
                    if (ThesaurusHierarchy.ThesaurusTreeControl.ModelTerm.Visibility == Visibility.Collapsed)
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.ModelOptionsSeparator.Visibility = Visibility.Visible;
                        ThesaurusHierarchy.ThesaurusTreeControl.ModelTerm.Visibility = Visibility.Visible;
                    }

                    if (ThesaurusHierarchy.ThesaurusTreeControl.ChangeClusterToBranch.Visibility == Visibility.Collapsed)
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.ChangeClustersSeparator.Visibility = Visibility.Visible;
                        ThesaurusHierarchy.ThesaurusTreeControl.ChangeClusterToBranch.Visibility = Visibility.Visible;
                    }
                }

                ThesaurusHierarchy.ThesaurusTreeControl.BasicOptionsSeparator.IsEnabled = enableMainElements;

                // The model option is always shown in this menu whatever the branches above
                // decided; only its enabled state follows the selection. The read-only and
                // Ralsaren blocks below can still hide it.
                ThesaurusHierarchy.ThesaurusTreeControl.ModelTerm.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.ModelOptionsSeparator.Visibility = Visibility.Visible;

                ThesaurusHierarchy.ThesaurusTreeControl.ModelOptionsSeparator.IsEnabled = enableMainElements;
                ThesaurusHierarchy.ThesaurusTreeControl.ModelTerm.IsEnabled = enableMainElements;

                ThesaurusHierarchy.ThesaurusTreeControl.OtherOptionsSeparator.IsEnabled = enableMainElements;
                ThesaurusHierarchy.ThesaurusTreeControl.FramworksOptionsSeparator.IsEnabled = enableMainElements;
                ThesaurusHierarchy.ThesaurusTreeControl.ExtendedOptionsSeparator.IsEnabled = enableMainElements;
                ThesaurusHierarchy.ThesaurusTreeControl.WebSearchSeparator.IsEnabled = enableMainElements;
                ThesaurusHierarchy.ThesaurusTreeControl.EditThesaurusTerm.IsEnabled = enableMainElements;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuRename.IsEnabled = enableMainElements;

                ThesaurusHierarchy.ThesaurusTreeControl.ExcludeThesaurusTerm.IsEnabled = enableMainElements;
                ThesaurusHierarchy.ThesaurusTreeControl.ExcludeThesaurusTerm.Header = string.Format(DatagridResources.ContextMenuExcludeThesaurusTerm,
                                                                                                         thesaurusViewName);

                // This item follows the user control's own IsEnabled, not the selection flag used
                // by the neighbouring items.
                ThesaurusHierarchy.ThesaurusTreeControl.ChangeClusterToBranch.IsEnabled = IsEnabled;

                // Sub-artifact flags are only queried when a term is selected and has
                // sub-artifacts in SCM; otherwise the else branch applies a fixed state.
                bool hasSubArtifacts = enableMainElements && selectedKE != null && selectedKE.Term != null && selectedKE.Term.HasSubArtifactsInSCM;

                if (hasSubArtifacts)
                {
                    bool hasImage = false;
                    bool hasTermModel = false;
                    bool hasDocument = false;
                    bool hasDefinition = false;

                    // The call fills the four flags through ref; only the image and term-model
                    // flags drive the items below.
                    selectedKE.Term.GetSubArtifactContent(ref hasImage, ref hasTermModel, ref hasDocument, ref hasDefinition);

                    // Add is offered only when the content is missing, while show, edit and delete
                    // need it to exist. Example: hasImage true and hasTermModel false disable
                    // AddNewImageMenuItem, enable the three image actions, enable AddNewTermModel
                    // and disable the three term-model actions.
                    ThesaurusHierarchy.ThesaurusTreeControl.AddNewImageMenuItem.IsEnabled = !hasImage;
                    ThesaurusHierarchy.ThesaurusTreeControl.ShowImage.IsEnabled = hasImage;
                    ThesaurusHierarchy.ThesaurusTreeControl.EditImageMenuItem.IsEnabled = hasImage;
                    ThesaurusHierarchy.ThesaurusTreeControl.DeleteImageMenuItem.IsEnabled = hasImage;

                    ThesaurusHierarchy.ThesaurusTreeControl.AddNewTermModel.IsEnabled = !hasTermModel;
                    ThesaurusHierarchy.ThesaurusTreeControl.ShowTermModel.IsEnabled = hasTermModel;
                    ThesaurusHierarchy.ThesaurusTreeControl.EditTermModel.IsEnabled = hasTermModel;
                    ThesaurusHierarchy.ThesaurusTreeControl.DeleteTermModel.IsEnabled = hasTermModel;
                }
                else
                {
                    // With no sub-artifacts only the add actions are enabled, since there is
                    // nothing to show, edit or delete.
                    ThesaurusHierarchy.ThesaurusTreeControl.AddNewTermModel.IsEnabled = true;
                    ThesaurusHierarchy.ThesaurusTreeControl.ShowTermModel.IsEnabled = false;
                    ThesaurusHierarchy.ThesaurusTreeControl.EditTermModel.IsEnabled = false;
                    ThesaurusHierarchy.ThesaurusTreeControl.DeleteTermModel.IsEnabled = false;

                    ThesaurusHierarchy.ThesaurusTreeControl.AddNewImageMenuItem.IsEnabled = true;
                    ThesaurusHierarchy.ThesaurusTreeControl.ShowImage.IsEnabled = false;
                    ThesaurusHierarchy.ThesaurusTreeControl.EditImageMenuItem.IsEnabled = false;
                    ThesaurusHierarchy.ThesaurusTreeControl.DeleteImageMenuItem.IsEnabled = false;
                }

                // Short-circuits to false when enableMainElements is false, so SCM_TermIsRoot is
                // only called when a tree item is selected.
                bool isRootTerm = enableMainElements && dataStore.Engine.SCM_TermIsRoot(thesaurusSemantic, selectedKE.Term);

                // Cardinality items are collapsed for the generalization-specialization semantic;
                // for any other semantic they are shown and enabled only for a selected non-root
                // term while removeFilter is disabled.
                if (thesaurusSemantic == dataStore.Engine.Semantics_GeneralizationSpecialization)
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.CardinalitySeparator.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.EditSelectedTermCardinality.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.CardinalitySeparator.Visibility = Visibility.Visible;
                    ThesaurusHierarchy.ThesaurusTreeControl.EditSelectedTermCardinality.Visibility = Visibility.Visible;

                    ThesaurusHierarchy.ThesaurusTreeControl.EditSelectedTermCardinality.IsEnabled =
                        (enableMainElements && !ThesaurusHierarchy.removeFilter.IsEnabled && !isRootTerm);
                }

                // Copy is blocked on a root term but cut is not; paste depends only on sourceKE
                // being non-null, whatever is currently selected.
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCopy.IsEnabled = (enableMainElements && !isRootTerm);
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCut.IsEnabled = enableMainElements;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuPaste.IsEnabled = (sourceKE != null);

                ThesaurusHierarchy.ThesaurusTreeControl.WebSearch.IsEnabled = enableMainElements;
                ThesaurusHierarchy.ThesaurusTreeControl.MergeATerm.IsEnabled = enableMainElements;
                // MakeRootTerm also needs engine.TermIsParentBySemantic to hold for the selected
                // term under the current semantic, besides a selection that is not already root.
                ThesaurusHierarchy.ThesaurusTreeControl.MakeRootTerm.IsEnabled = (enableMainElements && !isRootTerm &&
                    engine.TermIsParentBySemantic(selectedKE.Term, thesaurusSemantic));
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationshipOptions.IsEnabled = (enableMainElements && !isRootTerm);
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationship.IsEnabled = (enableMainElements && !isRootTerm);

                // The grandfather lookup needs both the selected term and its father; with either
                // missing selectedGrandFatherKE stays null from the reset above.
                if (selectedKE != null && selectedFatherKE != null)
                {
                    List<List<KE>> breadCrumbs =
                        (dataStore.Vocabulary.ThesaurusRepository.GetBreadCrumb(selectedKE));

                    if (breadCrumbs != null && breadCrumbs.Count > 0)
                    {
                        // Searches the breadcrumb paths for one that ends with father then
                        // selected term and takes the entry before them. Example: a path [A, B, C]
                        // with selectedKE C and selectedFatherKE B gives A; a path [B, C] is
                        // skipped because it needs more than two entries; with no match
                        // FirstOrDefault leaves null.
                        selectedGrandFatherKE =
                        breadCrumbs.Cast<List<KE>>().Where(
                            bc => bc != null && bc.Count > 2 && bc[bc.Count - 1] == selectedKE && bc[bc.Count - 2] == selectedFatherKE)
                                        .Select(
                                            bc => bc[bc.Count - 3]).FirstOrDefault();
                    }
                }

                // Enabled only when a grandfather was found, since the option needs a term to
                // relate the selection to.
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationshipAndCreateRelationshipWithGrandfather.IsEnabled =
                    (enableMainElements && !isRootTerm && (selectedGrandFatherKE != null));
            }
            else if (enumTS != EnumThesaurusSelector.CheckThesaurus &&
                     enumTS != EnumThesaurusSelector.CheckAlertTerms &&
                     enumTS != EnumThesaurusSelector.CheckPeerTerms)
            {
                // Only the checkable and visible selector modes reach this code; other modes take
                // no action here.
                if (enumTS == EnumThesaurusSelector.CheckableThesaurus || enumTS == EnumThesaurusSelector.VisibleThesaurus)
                {
                    // In visible mode with a selected term, the single-term check and uncheck
                    // items are enabled; the branch on removeFilter only decides whether the
                    // children items are also disabled.
                    if (enumTS == EnumThesaurusSelector.VisibleThesaurus && selectedKE != null)
                    {
                        if (!ThesaurusHierarchy.removeFilter.IsEnabled)
                        {
                            ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermCheckbox.IsEnabled = true;
                            ThesaurusHierarchy.ThesaurusTreeControl.UncheckedTermCheckbox.IsEnabled = true;
                            ThesaurusHierarchy.ThesaurusTreeControl.CheckTermAndFirstLevelChildren.IsEnabled = false;
                            ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermAndChildrenCheckbox.IsEnabled = false;

                            // Every branch of this block collapses the separator and both children
                            // items, so in these modes they are never shown whatever the branch.
                            ThesaurusHierarchy.ThesaurusTreeControl.CheckBoxOptionsSeparator.Visibility = Visibility.Collapsed;
                            ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermAndChildrenCheckbox.Visibility = Visibility.Collapsed;
                            ThesaurusHierarchy.ThesaurusTreeControl.CheckTermAndFirstLevelChildren.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermCheckbox.IsEnabled = true;
                            ThesaurusHierarchy.ThesaurusTreeControl.UncheckedTermCheckbox.IsEnabled = true;

                            ThesaurusHierarchy.ThesaurusTreeControl.CheckBoxOptionsSeparator.Visibility = Visibility.Collapsed;
                            ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermAndChildrenCheckbox.Visibility = Visibility.Collapsed;
                            ThesaurusHierarchy.ThesaurusTreeControl.CheckTermAndFirstLevelChildren.Visibility = Visibility.Collapsed;
                        }
                    }
                    else if (!ThesaurusHierarchy.removeFilter.IsEnabled)
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermCheckbox.IsEnabled = false;
                        ThesaurusHierarchy.ThesaurusTreeControl.UncheckedTermCheckbox.IsEnabled = false;

                        ThesaurusHierarchy.ThesaurusTreeControl.CheckBoxOptionsSeparator.Visibility = Visibility.Collapsed;
                        ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermAndChildrenCheckbox.Visibility = Visibility.Collapsed;
                        ThesaurusHierarchy.ThesaurusTreeControl.CheckTermAndFirstLevelChildren.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermCheckbox.IsEnabled = false;
                        ThesaurusHierarchy.ThesaurusTreeControl.UncheckedTermCheckbox.IsEnabled = false;

                        ThesaurusHierarchy.ThesaurusTreeControl.CheckBoxOptionsSeparator.Visibility = Visibility.Collapsed;
                        ThesaurusHierarchy.ThesaurusTreeControl.CheckedTermAndChildrenCheckbox.Visibility = Visibility.Collapsed;
                        ThesaurusHierarchy.ThesaurusTreeControl.CheckTermAndFirstLevelChildren.Visibility = Visibility.Collapsed;
                    }
                }
            }

            // Applies in every selector mode, including those that skipped the mode-specific
            // block.
            ThesaurusHierarchy.ThesaurusTreeControl.ExpandAll.IsEnabled = enableMainElements;

            // When removeFilter is enabled, ExpandAll is shown and relabelled with
            // thesaurusViewName through StringFormatter.GetInstance() as format provider;
            // otherwise it gets its default header and is collapsed.
            if (ThesaurusHierarchy.removeFilter.IsEnabled)
            {
                ThesaurusHierarchy.ThesaurusTreeControl.ExpandAll.Visibility = Visibility.Visible;
                ThesaurusHierarchy.ThesaurusTreeControl.ExpandAll.Header = string.Format(StringFormatter.GetInstance(),
                                                                                         DatagridResources.ViewTermInHierarchy,
                                                                                         thesaurusViewName);
            }
            else
            {
                ThesaurusHierarchy.ThesaurusTreeControl.ExpandAll.Header = DatagridResources.ContextMenuExpandAllSelectedTermInTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ExpandAll.Visibility = Visibility.Collapsed;
            }

            // IsReadOnlyTree holds a Visibility; whenever it is anything other than Visible, each
            // editing item listed below is given that same value, so Collapsed removes them all
            // from the menu regardless of what the passes above set.
            if (ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree != Visibility.Visible)
            {
                ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;

                ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.AddNewSynonym.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.AddNewAssociation.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.SeparatorMoreCommonOptions.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.AddNewRelationship.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.BasicOptionsSeparator.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.EditThesaurusTerm.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuRename.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationshipOptions.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationship.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ExcludeThesaurusTerm.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.OtherOptionsSeparator.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.CardinalitySeparator.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.EditSelectedTermCardinality.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ModelOptionsSeparator.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ModelTerm.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.FramworksOptionsSeparator.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCopy.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuCut.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ContextMenuPaste.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusTooltipOptions.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.MakeRootTerm.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.MergeATerm.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.CardinalitySeparator.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ExtendedOptionsSeparator.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ChangeClustersSeparator.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
                ThesaurusHierarchy.ThesaurusTreeControl.ChangeClusterToBranch.Visibility = ThesaurusHierarchy.ThesaurusTreeControl.IsReadOnlyTree;
            }

            // Ralsaren mode runs last except for the Imola step, so it hides modelling, merge,
            // root, relationship-removal and web-search items whatever was decided earlier.
            if (Program.Ralsaren)
            {
                ThesaurusHierarchy.ThesaurusTreeControl.ModelTerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.MergeATerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ModelOptionsSeparator.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.OtherOptionsSeparator.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.MakeRootTerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationshipOptions.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.WebSearch.Visibility = Visibility.Collapsed;

                // For metadata catalog or metadata instances semantics the association and
                // cardinality items are hidden and the add headers are replaced by
                // metadata-specific text.
                if (thesaurusSemantic != null && (thesaurusSemantic.IsAcc_MetadataCatalog || thesaurusSemantic.IsAcc_MetadataInstances))
                {
                    ThesaurusHierarchy.ThesaurusTreeControl.AddNewAssociation.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.CardinalitySeparator.Visibility = Visibility.Collapsed;
                    ThesaurusHierarchy.ThesaurusTreeControl.EditSelectedTermCardinality.Visibility = Visibility.Collapsed;

                    // Stays empty when no term is selected, so the formatted child header is then
                    // built with an empty name.
                    string selectedKEInArtifactTermFormat = string.Empty;

                    if (selectedKE != null && selectedKE.Term != null)
                    {
                        selectedKEInArtifactTermFormat = selectedKE.Term.NormalizedNameFormat;
                    }

                    // A catalog semantic is checked first, so a semantic flagged as both catalog
                    // and instances gets the metadata and value headers.
                    if (thesaurusSemantic.IsAcc_MetadataCatalog)
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.AddNewRelationship.Header = Properties.Resources.SCM_TREE_CONTEXT_MENU_ADD_NEW_METADATA;
                        ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Header = string.Format(Properties.Resources.SCM_TREE_CONTEXT_MENU_ADD_NEW_VALUE_FORMAT, selectedKEInArtifactTermFormat);
                    }
                    else if (thesaurusSemantic.IsAcc_MetadataInstances)
                    {
                        ThesaurusHierarchy.ThesaurusTreeControl.AddNewRelationship.Header = Properties.Resources.SCM_TREE_CONTEXT_MENU_ADD_NEW_CONTAINER;
                        ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Header = string.Format(Properties.Resources.SCM_TREE_CONTEXT_MENU_ADD_NEW_CONTAINER_FORMAT, selectedKEInArtifactTermFormat);
                    }
                }
            }

            // Runs after every other step in every mode, so its settings take precedence over all
            // visibility decided above.
            ManageMenuTreeOptionsForImola();
        }

        /// <summary>
        /// Returns the first SCM sub-artifact of the term as an Artifact, either the entry itself
        /// or its ArtifactAsReference. The ref parameter receives that first entry. Example: if the
        /// first entry is neither an Artifact nor has a reference, the method returns null while
        /// the ref parameter still holds that entry.
        /// </summary>
        private Artifact GetSubArtifactForTerm(Term MyselectedTerm, ref KE originalKEToDrawArtifactContent)
        {
            Artifact subArtifact = null;

            // Reset up front so callers see null whenever the term is null or it has no
            // sub-artifacts.
            originalKEToDrawArtifactContent = null;

            if (MyselectedTerm != null)
            {
                List<KE> subArtifactsSCM = null;
                subArtifactsSCM = (MyselectedTerm.AllSubArtifactsInSCM());
                if (subArtifactsSCM != null && subArtifactsSCM.Count > 0)
                {
                    // Only the first entry of the list is examined; any further sub-artifacts are
                    // ignored.
                    originalKEToDrawArtifactContent = subArtifactsSCM[0];
                    if (originalKEToDrawArtifactContent != null)
                    {
                        if (originalKEToDrawArtifactContent is Artifact)
                        {
                            subArtifact = (Artifact)originalKEToDrawArtifactContent;
                        }
                        else if (originalKEToDrawArtifactContent.ArtifactAsReference != null)
                        {
                            subArtifact = originalKEToDrawArtifactContent.ArtifactAsReference;
                        }
                    }
                }
            }

            return subArtifact;
        }


        /// <summary>
        /// Evento que asigna los clusters seleccionados al término seleccionado y a todos sus descendientes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeClusterToBranch_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is selected, so there is no branch root to assign clusters to.
            if (selectedKE == null)
            {
                return;
            }

            // The selection window is set up to list clusters, including unselectable ones, plus
            // OIM entries, while the KM, RBS, quality and Ralsaren sections are hidden.
            SelectSemanticWindow windowSelectClusters = new SelectSemanticWindow();
            windowSelectClusters.Init(dataStore,
                                      ShowKM: false,
                                      ShowRBS: false,
                                      ShowQuality: false,
                                      ShowClusters: true,
                                      ShowUnSelectableClusters: true,
                                      ShowRelatedOnly: false,
                                      ShowOIM: true,
                                      useWAIT: true,
                                      ShowRalsaren: false);

            // Any wait cursor is cleared before the modal dialog so the user sees a normal cursor
            // while choosing clusters.
            Mouse.OverrideCursor = null;
            // Proceeds only on OK with at least one cluster chosen; a null cluster list fails the
            // comparison and is treated like an empty one.
            if (windowSelectClusters.ShowDialog() == true && windowSelectClusters.Clusters?.Count > 0)
            {
                try
                {
                    Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                    // A HashSet is used so a term reached more than once through the branch is
                    // counted and updated only once.
                    HashSet<Term> allTerms = new HashSet<Term>();
                    allTerms.Add(selectedKE.Term);

                    // Collects every descendant of the selected term under the current thesaurus
                    // semantic; entries with a null Term are skipped.
                    HashSet<KE> allTreeBranch = dataStore.Engine.SCM_GetAllDescendantsForTermAndRelationshipType(selectedKE.Term, thesaurusSemantic);
                    if (allTreeBranch != null && allTreeBranch.Count > 0)
                    {
                        foreach (KE keConcept in allTreeBranch)
                        {
                            if (keConcept?.Term != null)
                            {
                                allTerms.Add(keConcept.Term);
                            }
                        }
                    }

                    if (allTerms != null && allTerms.Count > 0)
                    {
                        // MessageBox is fully qualified because both System.Windows and
                        // System.Windows.Forms are imported. Example: 2 clusters chosen for a term
                        // with 3 descendants shows 2 clusters for 4 terms, and No is the default
                        // button.
                        MessageBoxResult res = System.Windows.MessageBox.Show(string.Format(Properties.Resources.X_CLUSTERS_WILL_BE_SET_TO_Y_TERMS_QUESTION_FORMAT,
                                                                                            windowSelectClusters.Clusters?.Count,
                                                                                            allTerms.Count),
                                                                              Program.AssemblyTitle,
                                                                              MessageBoxButton.YesNo,
                                                                              MessageBoxImage.Question,
                                                                              MessageBoxResult.No);

                        if (res == MessageBoxResult.Yes)
                        {
                            //Asociar los clusters al término
                            foreach (SemanticItem clusterItem in windowSelectClusters.Clusters)
                            {
                                foreach (Term term in allTerms)
                                {
                                    term.Add_Cluster_To_List(clusterItem);
                                }
                            }

                            // Re-selects the same term so the displayed details pick up the new
                            // clusters.
                            ChangeSelectedTerm(selectedKE, false);

                            // Cleared before the success message so the wait cursor does not stay
                            // over the dialog.
                            Mouse.OverrideCursor = null;
                            System.Windows.MessageBox.Show(Properties.Resources.OPERATION_COMPLETED,
                                                           Program.AssemblyTitle,
                                                           MessageBoxButton.OK,
                                                           MessageBoxImage.Asterisk);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is written to the core log and the user gets a generic message
                    // that points to the log file.
                    Mouse.OverrideCursor = null;
                    Core.Logging.CoreLog.GetInstance().WriteException(ex);

                    System.Windows.MessageBox.Show(Properties.Resources.CANNOT_PERFORM_OPERATION_CHECK_LOG_FILE,
                                                   Program.AssemblyTitle,
                                                   MessageBoxButton.OK,
                                                   MessageBoxImage.Exclamation);
                }
                finally
                {
                    // Clearing again in finally covers the paths that skip the explicit resets,
                    // such as answering No.
                    Mouse.OverrideCursor = null;
                }
            }
        }

        private void AddNewRelationship_Click(object sender, RoutedEventArgs e)
        {
            // The top-level add relationship command starts without a preselected source term.
            AddNewRelationship(false);
        }

        /// <summary>
        /// Shared by the add-relationship and add-child commands; isChild decides whether the
        /// selected term is passed as the source term.
        /// </summary>
        private void AddNewRelationship(bool isChild)
        {
            RelationshipWindow relationshipWindow = new RelationshipWindow();
            // Merge requests raised inside the window are routed to this control's
            // MergeTerm_WithPreview handler.
            relationshipWindow.MergeTerm_WithPreview += MergeTerm_WithPreview;

            // The integrity-refresh handler is only attached when this control has one.
            if (needRefreshIntegrity != null)
            {
                relationshipWindow.needRefreshIntegrity += needRefreshIntegrity;
            }

            if (isChild)
            {
                // Stays null when nothing is selected, so the window then opens with no source
                // term.
                Term sourceTerm = null;
                if (selectedKE != null)
                {
                    sourceTerm = selectedKE.Term;
                }
                // Uses the current thesaurusSemantic with the selected term as source; the
                // remaining arguments are passed as null, false and zeros.
                relationshipWindow.Init(dataStore, thesaurusSemantic, sourceTerm, null, false, null, 0, 0);
            }
            else
            {
                relationshipWindow.Init(dataStore, thesaurusSemantic);
            }

            // On cancel nothing is refreshed; on OK the tree is refreshed around the created
            // source and destination and the other open views are updated.
            if (relationshipWindow.ShowDialog() == true)
            {
                RefreshThesaurusAfterOperation(relationshipWindow.SourceKE, relationshipWindow.DestinationKE);
                UpdateAllOpened();
            }
        }

        private void AddNewChild_Click(object sender, RoutedEventArgs e)
        {
            // Adding a child is the same dialog, with the selected term passed as the source.
            AddNewRelationship(true);
        }

        /// <summary>
        /// Requires a selected term, since selectedKE.Term is read without a null check.
        /// </summary>
        private void AddNewSynonym_Click(object sender, RoutedEventArgs e)
        {
            RelationshipWindow relationshipWindow = new RelationshipWindow();
            relationshipWindow.MergeTerm_WithPreview += MergeTerm_WithPreview;

            // Uses the equivalence semantic instead of thesaurusSemantic, so the created
            // relationship is a synonym whatever hierarchy is shown. Unlike AddNewRelationship, no
            // needRefreshIntegrity handler is attached.
            relationshipWindow.Init(dataStore, this.engine.Semantics_EquivalenceType, selectedKE.Term, null, false, null, 0, 0);

            if (relationshipWindow.ShowDialog() == true)
            {
                RefreshThesaurusAfterOperation(relationshipWindow.SourceKE, relationshipWindow.DestinationKE);
                UpdateAllOpened();
                // After the refresh, TermThesaurusDetails.SynonymsClicked is called with its
                // _synonymsButton and false.
                TermThesaurusDetails.SynonymsClicked(TermThesaurusDetails._synonymsButton, false);
            }
        }
    }
}
