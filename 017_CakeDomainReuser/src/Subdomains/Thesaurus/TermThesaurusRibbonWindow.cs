/*
 * Shows one term's detail ribbon in a separate WPF window and passes every ribbon event on to the
 * window's own events, so the owner can subscribe to the window exactly as it would to a docked
 * ribbon. Init or ChangeTerm sets the shown term and keeps the title equal to that term's name.
 * The Update methods refresh one section of the ribbon for the term it currently holds. Once the
 * window is closed, the ribbon is disposed and IsDisposed is set, so the owner has to build a new
 * window rather than show this one again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// A term's details in a window of their own, opened by the thesaurus editor: the detail
    /// ribbon for one term, whose events the editor answers as it does its docked ribbon's.
    /// </summary>
    public class TermThesaurusRibbonWindow : Window
    {
        public delegate void NavigateBreadCrumbInTree(List<KE> path, int termIndex);
        public delegate void UpdateRSHPInTree(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool buttonRelationships);
        public delegate void UpdateSynonymForOperationReplaceInTree(KE synonymKE);
        public delegate void OpenFormTerm(KE openFormTerm);
        public delegate void UpdateFormAfterEditEventHandler(KE editingKE, bool openEditForm, bool changeTermFromOtherTermInOntology, Term modifierTerm);
        public delegate bool MergeTermsEventHandler(KE sourceKE, KE destinationKE, out bool cancel);
        public delegate void RefreshPendingSuggestionsEventHandler(object sender, SuggestionType suggestionType);
        public delegate void AddOrDeleteSubArtifactInTermEventHandler(KE originalKEToDrawArtifactContent, bool delete);

        public event NavigateBreadCrumbInTree NavigateBreadCrumb;
        public event UpdateRSHPInTree UpdateRSHP;
        public event UpdateSynonymForOperationReplaceInTree UpdateSynonym;
        public event OpenFormTerm OpenForm;
        public event UpdateFormAfterEditEventHandler UpdateFormAfterEdit;
        public event MergeTermsEventHandler MergeTerms_WithPreview;
        public event RefreshPendingSuggestionsEventHandler OnRefreshPendingSuggestions;
        public event AddOrDeleteSubArtifactInTermEventHandler AddOrDeleteSubArtifactInTerm;

        /// <summary>
        /// Created with the window and owned by it; it is disposed when the window closes.
        /// </summary>
        private readonly ThesaurusRibbonUC ribbon = new ThesaurusRibbonUC();

        public TermThesaurusRibbonWindow()
        {
            Width = 700;
            Height = 500;
            Content = ribbon;
            // Each relay checks its subscriber with `?.`, so a ribbon event that nobody on the
            // window listens to is simply dropped.
            ribbon.NavigateBreadCrumb += (path, index) => NavigateBreadCrumb?.Invoke(path, index);
            ribbon.UpdateRSHP += (source, destination, semantic, action, buttons) => UpdateRSHP?.Invoke(source, destination, semantic, action, buttons);
            ribbon.UpdateSynonym += synonym => UpdateSynonym?.Invoke(synonym);
            ribbon.OpenForm += ke => OpenForm?.Invoke(ke);
            ribbon.UpdateFormAfterEdit += (ke, open, changed, modifier) => UpdateFormAfterEdit?.Invoke(ke, open, changed, modifier);
            // Wired to a method rather than a lambda because the merge handler has an out
            // parameter and a return value to pass back.
            ribbon.MergeTerms_WithPreview += Ribbon_MergeTerms_WithPreview;
            ribbon.OnRefreshPendingSuggestions += (sender, type) => OnRefreshPendingSuggestions?.Invoke(sender, type);
            ribbon.AddOrDeleteSubArtifactInTerm += (ke, delete) => AddOrDeleteSubArtifactInTerm?.Invoke(ke, delete);
            // Closing sets IsDisposed before disposing the ribbon, so the flag is already true
            // while the ribbon is being released.
            Closed += (sender, e) => { IsDisposed = true; ribbon.Dispose(); };
        }

        /// <summary>
        /// Whether the window was closed (a closed window is not shown again; the editor opens a new one).
        /// </summary>
        public bool IsDisposed { get; private set; }

        public KE SelectedKE
        {
            get { return ribbon.SelectedKE; }
        }

        public bool Init(DataStore dataStore, KE selectedKE)
        {
            // A null KE, or one without a term, leaves the window with a null title.
            Title = selectedKE?.Term?.NormalizedNameFormat;
            return ribbon.Init(dataStore, selectedKE, true);
        }

        public void ChangeTerm(KE selectedKE, bool changeToSynonymsTab = false)
        {
            Title = selectedKE?.Term?.NormalizedNameFormat;
            ribbon.ChangeTerm(selectedKE, changeToSynonymsTab);
        }

        public void SetNormalizedNameSelected()
        {
            ribbon.SetNormalizedNameSelected();
        }

        /// <summary>
        /// After a drag and drop in the tree the window follows its term's new place.
        /// </summary>
        public void ChangeSelectedKEAfterDragAndDropOperationInThesaurus(KE selectedKE)
        {
            // Only a KE for the same Term (compared with ==) replaces the ribbon's selection; a
            // drop involving any other term leaves the window unchanged.
            if (selectedKE != null && SelectedKE != null && selectedKE.Term == SelectedKE.Term)
            {
                ribbon.SelectedKE = selectedKE;
            }
        }

        /// <summary>
        /// The Update methods all pass the ribbon's own current selection back to it, so they
        /// refresh whatever term it is showing now.
        /// </summary>
        public void UpdateRSHPs() { ribbon.UpdateRSHPs(SelectedKE); }
        public void UpdateSynonyms() { ribbon.UpdateSynonyms(SelectedKE); }
        public void UpdateModel() { ribbon.UpdateModel(SelectedKE); }
        public void UpdateImage() { ribbon.UpdateImage(SelectedKE); }
        public void UpdateMetaproperties() { ribbon.UpdateMetaproperties(SelectedKE); }

        /// <summary>
        /// With no subscriber, the merge reports false and cancel stays false, so the ribbon sees a
        /// merge that was not done and not cancelled.
        /// </summary>
        private bool Ribbon_MergeTerms_WithPreview(KE sourceKE, KE destinationKE, out bool cancel)
        {
            cancel = false;
            return MergeTerms_WithPreview != null && MergeTerms_WithPreview(sourceKE, destinationKE, out cancel);
        }
    }
}
