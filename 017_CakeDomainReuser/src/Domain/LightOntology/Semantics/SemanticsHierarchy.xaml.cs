// 017's semantics tree (relationship types or clusters) that the semantics screen (SemanticsUserControl) holds, like
// the term-tag tree (TermTagsHierarchy): the tree with its templates and context menu, the count label, the check-box
// clicks passed on.
using System.Windows;
using System.Windows.Controls;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Domain.LightOntology.Semantics
{
    public partial class SemanticsHierarchy : UserControl
    {
        public RoutedEventHandler ClusterCheckBox;

        /// <summary>
        /// Which relationship types the tree shows (all, symmetric or asymmetric ones).
        /// </summary>
        public SymmetricRelationshipTypeType SymmetricRelationshipTypeType { get; set; }

        public SemanticsHierarchy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tree's template for the use it is put to: check boxes (three-state or two-state) when clusters are
        /// chosen, names otherwise.
        /// </summary>
        public void ApplyDataTemplateForHierarchy(EnumThesaurusSelector enumTS, bool threeState)
        {
            string key = "HierachicalDataTemplateView";
            if (enumTS == EnumThesaurusSelector.Cluster)
            {
                key = threeState ? "HierachicalDataTemplateView_ThreeState" : "HierachicalDataTemplateView_TwoState";
            }
            SemanticsHierarchyWPF.ItemTemplate = (HierarchicalDataTemplate)SemanticsHierarchyWPF.FindResource(key);
        }

        /// <summary>
        /// As a selector (clusters chosen, the semantics tab) the tree offers only the check options, expanding and refreshing:
        /// the editing items are collapsed.
        /// </summary>
        public void ContextMenuForSemanticSelector(EnumThesaurusSelector enumTS)
        {
            foreach (MenuItem item in new[] { AddSemantic, AddSemanticChild, EdiSemantic, RemoveSelectedSemantic, RemoveSemanticsDescendants, DuplicateSemantic, MakeRootSemantic })
            {
                item.Visibility = Visibility.Collapsed;
            }
        }

        private void ClusterCheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (ClusterCheckBox != null)
            {
                ClusterCheckBox(sender, e);
            }
        }
    }
}
