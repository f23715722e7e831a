using System.Windows;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    public partial class ThesaurusUC
    {
        /// <summary>
        /// In Imola, the tree's options that change the thesaurus are hidden from an active user who may not
        /// manage terms (as the main window shows its ribbon by the user's privileges).
        /// </summary>
        private void ManageMenuTreeOptionsForImola()
        {
            if (Program.Imola && dataStore?.Engine?.ActiveUser != null && !dataStore.Engine.ActiveUser.Privileges.CanManageTerms)
            {
                ThesaurusHierarchy.ThesaurusTreeControl.AddNewRelationship.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.AddNewChild.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.ModelTerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.MergeATerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.MakeRootTerm.Visibility = Visibility.Collapsed;
                ThesaurusHierarchy.ThesaurusTreeControl.RemoveParentChildRelationshipOptions.Visibility = Visibility.Collapsed;
            }
        }
    }
}
