/*
 * Part of the thesaurus user control that chooses the tree's hierarchical data template, refreshes
 * the label showing how many terms are listed, and reacts to selection and right-click events in
 * the thesaurus tree. The template choice depends on the selector mode in enumTS, on whether
 * threeState is set, on the relation semantic in thesaurusSemantic and, in details mode, on the
 * classification-code checkbox. Both label refreshes first rebuild the tree's items through
 * FillItemsSource and then write a count. Tree selection changes pass through the
 * justAfterDragAndDrop flag before ChangeSelectedTerm hands the chosen term to the details panel
 * and resets the openedTerm map.
 */
using Cake.Engine;
using Cake.Utilities;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// Interaction logic for ThesaurusUC.xaml
    /// </summary>
    public partial class ThesaurusUC : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF
    {
        /// <summary>
        /// Sets the datatemplate for treelist grid given the value of the thesaurusSemantic
        /// </summary>
        private System.Windows.HierarchicalDataTemplate GetDataTemplateForHierarchy()
        {
            // Stays null when enumTS matches none of the handled modes, so the caller gets null
            // back for such modes.
            HierarchicalDataTemplate htd = null;
            // Hides the classification-code option up front; only the details branch below may
            // show it again, so every other mode leaves it hidden.
            this.ThesaurusHierarchy.ChangeVisibilityClassificationCode(false);

            // Glossary, term selector and digital-signature term selector share one table:
            // threeState picks the _ThreeState or _TwoState family, then the semantic picks the
            // template inside that family.
            if (this.enumTS == EnumThesaurusSelector.TS_GLOSSARY || this.enumTS == EnumThesaurusSelector.TS_TERMSELECTOR || this.enumTS == EnumThesaurusSelector.TS_DIGITALSIGNATURETERMSELECTOR)
            {
                // In three-state mode isTermSelector decides between a semantic-specific template
                // and the one shared relationship template whose child binding is set in code.
                if (this.threeState)
                {
                    if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_GeneralizationSpecialization)
                    {
                        if (this.isTermSelector)
                        {
                            // FindResource throws if the key is missing from the tree's resources,
                            // so each key here must exist in its XAML.
                            htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalDataTemplateView_ThreeState");
                        }
                        else
                        {
                            // Generalization/specialization, composition, metadata-catalog and the
                            // fallback semantic all load this same resource when isTermSelector is
                            // false; only the ItemsSource path differs between them.
                            htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalRshpDataTemplateView_ThreeState");
                            // isTemplateConfigured is one flag for all four semantics, so only the
                            // first pass through any of these branches sets ItemsSource. For
                            // example, if composition runs first, the binding becomes
                            // CompositionChildrenTerms, and a later generalization/specialization
                            // call leaves it as it is.
                            if (!this.isTemplateConfigured)
                            {
                                htd.ItemsSource = new Binding("HierarchyChildrenTerms");
                            }
                            // Set even when ItemsSource was already assigned, so the flag never
                            // returns to false here.
                            this.isTemplateConfigured = true;
                        }
                    }
                    else if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_Composition)
                    {
                        if (this.isTermSelector)
                        {
                            htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("CompositionDataTemplateView_ThreeState");
                        }
                        else
                        {
                            htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalRshpDataTemplateView_ThreeState");
                            if (!this.isTemplateConfigured)
                            {
                                htd.ItemsSource = new Binding("CompositionChildrenTerms");
                            }
                            this.isTemplateConfigured = true;
                        }
                    }
                    else if (this.thesaurusSemantic.IsAcc_MetadataCatalog)
                    {
                        if (this.isTermSelector)
                        {
                            htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("MetadataDataTemplateView_ThreeState");
                        }
                        else
                        {
                            htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalRshpDataTemplateView_ThreeState");
                            if (!this.isTemplateConfigured)
                            {
                                // Metadata-catalog semantics use the same child path as the
                                // fallback branch below.
                                htd.ItemsSource = new Binding("AssymetricalChildrenTerms");
                            }
                            this.isTemplateConfigured = true;
                        }
                    }
                    else
                    {
                        // Any semantic not matched above, including the feature-model one, lands
                        // here in three-state mode; feature models get their own template only in
                        // two-state mode.
                        if (this.isTermSelector)
                        {
                            htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("AssymetricalDataTemplateView_ThreeState");

                        }
                        else
                        {
                            htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalRshpDataTemplateView_ThreeState");
                            if (!this.isTemplateConfigured)
                            {
                                htd.ItemsSource = new Binding("AssymetricalChildrenTerms");
                            }
                            this.isTemplateConfigured = true;
                        }
                    }
                }
                else
                {
                    // Two-state mode picks a template per semantic and never touches ItemsSource
                    // or isTemplateConfigured.
                    if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_GeneralizationSpecialization)
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalDataTemplateTreeView_TwoState");
                    }
                    else if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_Composition)
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("CompositionDataTemplateView_TwoState");
                    }
                    else if (this.thesaurusSemantic.IsAcc_MetadataCatalog)
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("MetadataDataTemplateView_TwoState");
                    }
                    else if (this.thesaurusSemantic.JC == SemanticItem.FeatureModelJC)
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("FeatureModelDataTemplateView_TwoState");
                    }
                    else
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("AssymetricalDataTemplateView_TwoState");
                    }
                }
            }
            else if (this.enumTS == EnumThesaurusSelector.TS_DETAILS)
            {
                // The classification-code option is shown in details mode only when
                // Program.Ralsaren is false.
                if (!Program.Ralsaren)
                {
                    this.ThesaurusHierarchy.ChangeVisibilityClassificationCode(true);
                }

                // The feature-model test runs first here and hides the classification option
                // again, so feature models never show it, whatever Program.Ralsaren is.
                if (this.thesaurusSemantic.JC == SemanticItem.FeatureModelJC)
                {
                    this.ThesaurusHierarchy.ChangeVisibilityClassificationCode(false);
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("FeatureModelDataTemplateView");
                }
                else if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_GeneralizationSpecialization)
                {
                    // Loaded first and replaced when the checkbox is ticked. IsChecked.Value reads
                    // the nullable directly and so requires the checkbox not to be in its
                    // indeterminate state.
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalDataTemplateView");
                    if (this.ThesaurusHierarchy.ShowClassificationCodeCheckBox.IsChecked.Value)
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalClassificationDataTemplateView");
                    }
                }
                else if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_Composition)
                {
                    // Composition and the fallback semantic choose directly between a
                    // classification template and a plain one on the same checkbox.
                    if (this.ThesaurusHierarchy.ShowClassificationCodeCheckBox.IsChecked.Value)
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("CompositionClassificationDataTemplateView");
                    }
                    else
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("CompositionDataTemplateView");
                    }
                }
                else
                {
                    if (this.ThesaurusHierarchy.ShowClassificationCodeCheckBox.IsChecked.Value)
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("AssymetricalClassificationDataTemplateView");
                    }
                    else
                    {
                        htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("AssymetricalDataTemplateView");
                    }
                }
            }
            else if (this.enumTS == EnumThesaurusSelector.TS_REPORT_RESULT)
            {

                // Report results, and the two filtered-mode pairs below, use the same three-way
                // split: generalization/specialization, composition, and everything else.
                if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_GeneralizationSpecialization)
                {
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalDataTemplateTreeView_ReportResults");
                }
                else if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_Composition)
                {
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("CompositionDataTemplateTreeView_ReportResults");
                }
                else
                {
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("AssymetricalDataTemplateTreeView_ReportResults");
                }

            }
            else if (this.enumTS == EnumThesaurusSelector.TS_ONLYTERMSWITHMODELS || this.enumTS == EnumThesaurusSelector.TS_ONLYTERMSWITHMODELS_TERMASSIGMENT)
            {
                // Both only-terms-with-models modes, with and without term assignment, share one
                // set of templates.
                if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_GeneralizationSpecialization)
                {
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalDataTemplateView_OnlyTermsWithModels");
                }
                else if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_Composition)
                {
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("CompositionDataTemplateView_OnlyTermsWithModels");
                }
                else
                {
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("AssymetricalDataTemplateView_OnlyTermsWithModels");
                }
            }
            else if (this.enumTS == EnumThesaurusSelector.TS_ONLYTERMSWITHMETAS || this.enumTS == EnumThesaurusSelector.TS_ONLYTERMSWITHMETAS_TERMASSIGMENT)
            {
                // Both only-terms-with-metas modes are treated alike, as in the models branch
                // above.
                if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_GeneralizationSpecialization)
                {
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalDataTemplateView_OnlyTermsWithMetas");
                }
                else if (this.thesaurusSemantic == this.dataStore.Engine.Semantics_Composition)
                {
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("CompositionDataTemplateView_OnlyTermsWithMetas");
                }
                else
                {
                    htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("AssymetricalDataTemplateView_OnlyTermsWithMetas");
                }
            }

            else if (this.enumTS == EnumThesaurusSelector.TS_COMPLETETREE_ONLY_TERMS)
            {
                // Complete-tree-only-terms always uses the plain hierarchical template, whatever
                // the semantic.
                htd = (HierarchicalDataTemplate)this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusHierarchyWPF.FindResource("HierachicalDataTemplateView");
            }


            return htd;
        }


        /// <summary>
        /// Refresh number label after any operation with the grid
        /// </summary>
        private void RefreshThesaurusNumberLabel()
        {
            // Rebuilds the tree's items from every root term before the count is written, so the
            // label and the tree show the same refresh.
            FillItemsSource(ROOT_KES.Values);

            // With no parent term set, the label is formatted through the shared grid helper;
            // otherwise string.Format fills the resource text directly.
            if (this._parentKE == null)
            {
                int ROOTS_COUNT = 0;
                // The 0 above is overwritten at once, so the root count is whatever SCM_COUNT
                // holds.
                ROOTS_COUNT = this.SCM_COUNT;

                this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusTermsNumberLabel.Text = DatagridWPFExtensions.RefreshNumberLabelWithCount(ROOTS_COUNT, Properties.DatagridResources.ThesaurusTermsNumberLabel, thesaurusViewName);


            }
            else
            {
                //Avoid to recount all the child for each item in the sons list!
                int SONS_COUNT = this.SCM_COUNT;

                int sonsKECount = SONS_COUNT;
                // The resource string receives the count as argument 0 and the view name as
                // argument 1.
                this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusTermsNumberLabel.Text = string.Format(Properties.DatagridResources.ThesaurusTermsNumberLabel, sonsKECount, thesaurusViewName);
            }

        }

        /// <summary>
        /// Refreshes the number count based on all filtered terms count
        /// </summary>
        private void RefreshNumberLabelWhenFilterViewEnabled()
        {
            // we get the terms KEs
            CakeIntegerDictionary<KE> GEO = ApplyFiltersInFilteredTermsView_NEW();
            // The filtered result replaces the tree's items, so only terms that pass the filters
            // stay visible.
            FillItemsSource(GEO.Values);

            // The count is the number of entries in the filtered dictionary, e.g. 3 matches give a
            // count of 3 whatever their depth in the tree.
            this.ThesaurusHierarchy.ThesaurusTreeControl.ThesaurusTermsNumberLabel.Text = DatagridWPFExtensions.RefreshNumberLabelWithCount(GEO.Count, Properties.DatagridResources.ThesaurusTermsNumberLabel, thesaurusViewName);
            try
            {
                // The wait cursor covers only the auto-selection below.
                Mouse.OverrideCursor = Cursors.Wait;
                // Exactly one result is selected automatically; with zero or several results
                // nothing is selected.
                if (this.MyItemsSource != null && this.MyItemsSource.Count == 1)
                    this.MyItemsSource[0].IsKESelected = true;
            }
            catch { } //just select the unique term
            finally
            {
                // Runs even after a swallowed exception, so the override cursor is always cleared.
                Mouse.OverrideCursor = null;
            }

        }

        private void ThesaurusHierarchyWPF_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Walks up the visual tree from the clicked element, so a click on a text or icon
            // inside an item still finds its TreeViewItem; a click on empty space finds none and
            // is ignored.
            TreeViewItem treeViewItem = DatagridWPFExtensions.VisualUpwardSearch(e.OriginalSource as DependencyObject);

            if (treeViewItem != null)
            {
                // Focusing the item also makes it the selected item, so a right-click moves the
                // selection before any menu opens.
                treeViewItem.Focus();
                e.Handled = true;
                // Root items have no parent item; in that case selectedFatherKE keeps the value
                // from an earlier click.
                TreeViewItem parentTreeViewItem = DatagridWPFExtensions.GetSelectedTreeViewItemParent(treeViewItem);
                if (parentTreeViewItem != null)
                {
                    // The cast requires the parent's Header to be a KE and throws otherwise.
                    this.selectedFatherKE = (KE)parentTreeViewItem.Header;
                }
            }
        }

        private void ThesaurusHierarchyWPF_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The flag swallows exactly one selection change right after a drag and drop, then is
            // cleared, so the next change is handled normally.
            if (!this.justAfterDragAndDrop)
            {
                if (e?.NewValue != null)
                {
                    this.SelectedItemChangedInTree(sender, e);
                }
            }
            else
            {
                this.justAfterDragAndDrop = false;
            }
        }

        private void SelectedItemChangedInTree(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A value that is null or not a KE takes the else branch.
            if (e.NewValue != null && e.NewValue is KE)
            {
                if (Program.Ralsaren)
                {
                    this.selectedKE = (KE)e.NewValue;
                }
                else
                {
                    this.selectedKE = (KE)e.NewValue;
                }

                // When the control shows the children of a parent term, selectedKE is still
                // updated but the details panel is not changed.
                if (this._parentKE == null && this.selectedKE != null)
                {
                    ChangeSelectedTerm(this.selectedKE, false);
                }
            }
            else
            {
                // Clearing the details happens only in root mode, matching the guard on the
                // selection branch above.
                if (this._parentKE == null)
                {
                    ChangeSelectedTerm(null, false); //clean information
                }
            }
        }

        private KE ProcessKeWithOtherLanguageComprobation(KE elementToProcess)
        {
            KE resultElement = null;

            // An exact type match is needed: a selected item of a type derived from Language
            // counts as no language and returns the input element.
            if (elementToProcess != null && this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem != null && this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem.GetType() == typeof(Cake.Engine.Language))
            {

                Cake.Engine.Language languageSelected = (Cake.Engine.Language)this.ThesaurusHierarchy.cbxSelectedLanguage.SelectedItem;
                // The pivot language needs no lookup. For another language the translation is used
                // when it exists, otherwise the original element is returned, so the result is
                // null only when the input is null.
                if (languageSelected == this.dataStore.Engine.PivotLanguage)
                {
                    resultElement = elementToProcess;
                }
                else
                {
                    resultElement = elementToProcess.Term.GetTranslationKE(languageSelected);

                    if (resultElement == null)
                    {
                        resultElement = elementToProcess;
                    }
                }
            }
            else
            {
                resultElement = elementToProcess;
            }
            return resultElement;
        }

        /// <summary>
        /// Reset control data when a new term is selected
        /// </summary>
        /// <param name="selectedKE"></param>
        private void ChangeSelectedTerm(KE selectedKE, bool changeToSynonymTab)
        {
            // The details panel is updated before the map is rebuilt, and a null term goes to it
            // as well.
            this.TermThesaurusDetails.ChangeTerm(selectedKE, changeToSynonymTab);
            // A fresh map is created on each call, so at most one entry exists afterwards and the
            // Add below cannot meet a duplicate key.
            openedTerm = new Dictionary<int, ThesaurusRibbonUC>();
            if (selectedKE != null)
            {
                // For a variability term the key is taken from its original term, or from the term
                // itself when no original is found, so variants share one entry keyed by that
                // term's InternalCode.
                Term term = selectedKE?.Term.IsVariabilityTerm == true ? selectedKE?.Term.GetOriginalTermOrMyselfIfNotFound : selectedKE?.Term;
                if (term != null)
                {
                    // Maps the term's InternalCode to the details panel; a null selection leaves
                    // the map empty.
                    openedTerm.Add(term.InternalCode, this.TermThesaurusDetails);
                }
            }
        }
    }
}
