/*
 * Shows two thesaurus trees side by side so their generalization/specialization hierarchies can be
 * compared: the left tree is built from the CM engine and the right tree from the current engine.
 * Init stores both engines and the change sets, gives each tree its template and drops its context
 * menu, and builds the group box headers. It then calls Load, which fills each tree, updates the
 * term count labels and applies a root filter to each resulting view. Init must run before
 * anything else, because every other method reads the engines it stores.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using Cake.Engine;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Cake.DomainReuser.Properties;
using KnowledgeManager.PL;
using Cake.DomainReuser.Subdomains.Thesaurus.Export;
using KnowledgeManager.PL.Extensions;

namespace Cake.DomainReuser.CM.SCM
{
    public partial class CM_Diff_SCMUserControl : UserControl
    {
        #region VARIABLES

        /// <summary>
        /// Collection views returned by LoadDatasInTree in Load; the root filter is applied to
        /// these views, not to the raw term collections.
        /// </summary>
        ICollectionView _leftSideView;
        ICollectionView _rightSideView;
        /// <summary>
        /// _cmEngine feeds the left side and _currentEngine the right; both are set only in Init.
        /// </summary>
        CAKEEngine _cmEngine;
        CAKEEngine _currentEngine;

        #endregion VARIABLES

        private const string colon = ":";

        public CM_Diff_SCMUserControl()
        {
            InitializeComponent();
        }

        #region INIT

        /// <summary>
        /// Added, modified and removed relationships, taken from the change set passed to Init.
        /// </summary>
        HashSet<RSHP> _addedRshps;
        List<ModifiedCMElement> _modifiedRshps;
        HashSet<RSHP> _removedRshps;

        /// <summary>
        /// Returns true once Load has run; this method has no path that returns false.
        /// </summary>
        public bool Init(
            CAKEEngine cmEngine,
            CAKEEngine currentEngine,
            ChangesOnCMElements changesOnCakeElements,
            string summaryTextMessage,
            bool baselineMode)
        {
            bool ok = false;

            this._cmEngine = cmEngine;
            this._currentEngine = currentEngine;

            this._addedRshps = changesOnCakeElements.SCM_AddedRSHPs;
            this._modifiedRshps = changesOnCakeElements.SCM_ModifiedRSHPs;
            this._removedRshps = changesOnCakeElements.SCM_RemovedRSHPs;

            // A null or blank summary leaves the text block unchanged.
            if (!string.IsNullOrWhiteSpace(summaryTextMessage)) this.SummaryTextBlock.Text = summaryTextMessage;

            // Both trees use the same template name, looked up from each tree's own resources, and
            // both lose their context menus, so no menu appears on either side.
            LeftSideThesaurus.ThesaurusHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)LeftSideThesaurus.ThesaurusHierarchyWPF.FindResource("HierachicalDataTemplateView");
            LeftSideThesaurus.ThesaurusHierarchyWPF.ContextMenu = null;

            RightSideThesaurus.ThesaurusHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)RightSideThesaurus.ThesaurusHierarchyWPF.FindResource("HierachicalDataTemplateView");
            RightSideThesaurus.ThesaurusHierarchyWPF.ContextMenu = null;

            // Example: a label "Baseline 3" becomes "Baseline 3:", while a blank label stays as it
            // is, so a header never shows a lone colon.
            string cmHeaderLabel = CMElement.CM_WhereItComesFrom(_cmEngine, baselineMode);
            if (!string.IsNullOrWhiteSpace(cmHeaderLabel))
            {
                cmHeaderLabel += colon;
            }

            this.LeftSideGroupbox.Header = cmHeaderLabel;


            string currentHeaderLabel = CMElement.CM_WhereItComesFrom(_currentEngine, baselineMode);
            if (!string.IsNullOrWhiteSpace(currentHeaderLabel))
            {
                currentHeaderLabel += colon;
            }

            this.RightSideGroupbox.Header = currentHeaderLabel;



            // Load reads both engines, so it must stay after the assignments above.
            Load();

            ok = true;

            return ok;
        }

        void Load()
        {
            // Terms are taken only for this engine's generalization/specialization relationship
            // type, so each side shows that hierarchy alone.
            CakeIntegerDictionary<KE> cmTermsByRelationship = _cmEngine.SCM_GetKEsForRelationship_Type(_cmEngine.Semantics_GeneralizationSpecialization);

            this._leftSideView = LeftSideThesaurus.ThesaurusHierarchyWPF.LoadDatasInTree<KE>(cmTermsByRelationship.ObservableCollection, "Term.NormalizedNameFormat");

            CakeIntegerDictionary<KE> currentTermsByRelationship = _currentEngine.SCM_GetKEsForRelationship_Type(_currentEngine.Semantics_GeneralizationSpecialization);

            
            // Both trees are loaded with the same property path, so the two sides show their terms
            // in the same form.
            this._rightSideView = RightSideThesaurus.ThesaurusHierarchyWPF.LoadDatasInTree<KE>(currentTermsByRelationship.ObservableCollection, "Term.NormalizedNameFormat");

            RefreshLeftSideThesaurusNumberLabel();
            RefreshRightSideThesaurusNumberLabel();

            this.ShowAllRadioButton.IsChecked = true;

            // The filters run only after both views exist, since they act on _leftSideView and
            // _rightSideView; each filter gets its own engine, so roots are decided separately for
            // each side.
            ThesaurusUC.ApplyFilterRootInThesaurusTermsView_OLD(_leftSideView, _cmEngine, _cmEngine.Semantics_GeneralizationSpecialization);
            ThesaurusUC.ApplyFilterRootInThesaurusTermsView_OLD(_rightSideView, _currentEngine, _currentEngine.Semantics_GeneralizationSpecialization);

        }

        /// <summary>
        /// The count comes from the engine's term count for the relationship type, not from the
        /// number of nodes the tree shows.
        /// </summary>
        void RefreshLeftSideThesaurusNumberLabel()
        {
            int count = 0;

            var ss = this._cmEngine.Semantics_GeneralizationSpecialization;
            count = this._cmEngine.SCM_TermsCount(ss);

            this.LeftSideThesaurus.ThesaurusTermsNumberLabel.Text =
                KnowledgeManager.PL.Extensions.DatagridWPFExtensions.RefreshNumberLabelWithCount(count, DatagridResources.ThesaurusTermsNumberLabel,
                KnowledgeManager.PL.Thesaurus.General.GetThesaurusViewNameForRSHPType(this._cmEngine, ss));
        }

        void RefreshRightSideThesaurusNumberLabel()
        {
            int count = 0;

            var ss = this._currentEngine.Semantics_GeneralizationSpecialization;
            count = this._currentEngine.SCM_TermsCount(ss);

            this.RightSideThesaurus.ThesaurusTermsNumberLabel.Text =
                KnowledgeManager.PL.Extensions.DatagridWPFExtensions.RefreshNumberLabelWithCount(count, DatagridResources.ThesaurusTermsNumberLabel,
                KnowledgeManager.PL.Thesaurus.General.GetThesaurusViewNameForRSHPType(this._currentEngine, ss));
        }
        #endregion INIT

        private void ShowAllRadioButton_Checked(object sender, RoutedEventArgs e)
        {

        }
    }
}
