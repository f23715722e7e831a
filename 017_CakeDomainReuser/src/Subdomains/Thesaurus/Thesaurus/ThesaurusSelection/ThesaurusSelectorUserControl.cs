using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Thesaurus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.ThesaurusSelection
{
    /// <summary>
    /// A thesaurus tree to choose terms from, in a group box (TheMainGroupbox): the tree pane of the thesaurus editor
    /// (ThesaurusTreeUC) opened on one relationship type, with a check box on each term and the terms or knowledge
    /// elements chosen before checked. Its context menu checks, unchecks or inverts them all. The choice is read back
    /// with <see cref="GetSelectedTerms"/>.
    /// </summary>
    public class ThesaurusSelectorUserControl : UserControl, IDisposable
    {
        private const string SortColumn = "Term.NormalizedNameFormat";

        private readonly ThesaurusTreeUC treePane;
        private List<KE> kes = new List<KE>();
        private bool isTermSelection;

        public GroupBox TheMainGroupbox { get; }

        public ThesaurusSelectorUserControl()
        {
            treePane = new ThesaurusTreeUC();
            TheMainGroupbox = new GroupBox { Content = treePane, Padding = new Thickness(4) };
            Content = TheMainGroupbox;

            treePane.LanguagesRowDefinition.Visible = false;
            treePane.FilterRowDefinition.Visible = false;
            var menu = treePane.ThesaurusTreeControl.ThesaurusHierarchyContextMenu;
            menu.SetVisibilityAsCollapsedForEveryItem();
            foreach (MenuItem item in new[] { treePane.ThesaurusTreeControl.CheckAllMenuItem, treePane.ThesaurusTreeControl.UncheckAllMenuItem, treePane.ThesaurusTreeControl.InvertCheckSelectionMenuItem })
            {
                item.Visibility = Visibility.Visible;
            }
            treePane.ThesaurusTreeControl.CheckAllMenuItem.Click += (sender, e) => SetChecks(ke => true);
            treePane.ThesaurusTreeControl.UncheckAllMenuItem.Click += (sender, e) => SetChecks(ke => false);
            treePane.ThesaurusTreeControl.InvertCheckSelectionMenuItem.Click += (sender, e) => SetChecks(ke => ke.SelectedCakeElement != true);
        }

        /// <summary>
        /// Opens the tree of <paramref name="thesaurusSemantic"/> (under <paramref name="parentKE"/> when given, from its
        /// roots otherwise) for the <paramref name="enumTS"/> choice. With <paramref name="isTermSelection"/> a term is
        /// checked wherever it stands when it is in <paramref name="selectedTerms"/>; otherwise the elements of
        /// <paramref name="selectedKEs"/> and <paramref name="individualSelectedKes"/> are. False when there is no engine.
        /// </summary>
        public bool Init(DataStore dataStore, SemanticItem thesaurusSemantic, KE parentKE, EnumThesaurusSelector enumTS,
            Dictionary<Term, string> customTerms, Dictionary<Term, string> customWords, Dictionary<Term, string> customWeights,
            HashSet<KE> selectedKEs, HashSet<Term> selectedTerms, bool showLeftTreeOnRightButtonMouseClicked,
            HashSet<KE> individualSelectedKes, bool threeState, bool isTermSelection)
        {
            if (dataStore?.Engine == null)
            {
                return false;
            }

            this.isTermSelection = isTermSelection;
            kes = dataStore.Engine.SCM_GetKEsForRelationship_Type(thesaurusSemantic).Values.ToList();
            foreach (KE ke in kes)
            {
                ke.SelectedCakeElement = isTermSelection
                    ? selectedTerms != null && selectedTerms.Contains(ke.Term)
                    : (selectedKEs != null && selectedKEs.Contains(ke)) || (individualSelectedKes != null && individualSelectedKes.Contains(ke));
            }

            var roots = new ObservableCollection<KE>();
            if (parentKE != null)
            {
                roots.Add(parentKE);
            }
            else
            {
                foreach (var rootKEs in kes.Where(ke => dataStore.Engine.SCM_TermIsRoot(thesaurusSemantic, ke.Term)).GroupBy(ke => ke.Term))
                {
                    roots.Add(rootKEs.First());
                }
            }

            string prefix = thesaurusSemantic == dataStore.Engine.Semantics_GeneralizationSpecialization ? "Hierachical"
                : thesaurusSemantic == dataStore.Engine.Semantics_Composition ? "Composition" : "Assymetrical";
            var tree = treePane.ThesaurusTreeControl.ThesaurusHierarchyWPF;
            tree.ItemTemplate = (HierarchicalDataTemplate)tree.FindResource(prefix + (threeState ? "DataTemplateView_ThreeState" : "DataTemplateView_TwoState"));
            tree.LoadDatasInTree(roots, new[] { SortColumn });
            treePane.ThesaurusTreeControl.ThesaurusTermsNumberLabel.Text = kes.Select(ke => ke.Term).Distinct().Count().ToString();
            return true;
        }

        /// <summary>
        /// The checked terms; <paramref name="selectedKEs"/> and <paramref name="individualSelectedKes"/> receive the
        /// checked elements. In a term selection a term is checked through any of its elements.
        /// </summary>
        public HashSet<Term> GetSelectedTerms(ref HashSet<KE> selectedKEs, ref HashSet<KE> individualSelectedKes)
        {
            var checkedKEs = new HashSet<KE>(kes.Where(ke => ke.SelectedCakeElement == true));
            var terms = new HashSet<Term>(checkedKEs.Select(ke => ke.Term));
            if (isTermSelection)
            {
                checkedKEs.UnionWith(kes.Where(ke => terms.Contains(ke.Term)));
            }
            selectedKEs = checkedKEs;
            individualSelectedKes = new HashSet<KE>(checkedKEs);
            return terms;
        }

        private void SetChecks(Func<KE, bool> check)
        {
            foreach (KE ke in kes)
            {
                ke.SelectedCakeElement = check(ke);
            }
            treePane.ThesaurusTreeControl.ThesaurusHierarchyWPF.Items.Refresh();
        }

        public void Dispose()
        {
            treePane.Dispose();
        }
    }
}
