using System;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Extensions;

namespace KnowledgeManager.PL.Stemming.Substitutes
{
    /// <summary>
    /// The substitutes grid that the stemming forms host in an ElementHost: one row per substitute, and the
    /// add, edit, refresh, select and copy actions of its context menu, which the hosting form carries out.
    /// </summary>
    public class SubstitutesDatagrid : StemmingDatagrid
    {
        public event EventHandler RefreshEvent;
        public event EventHandler AddSubstituteEvent;
        public event EventHandler EditSubstituteEvent;

        public SubstitutesDatagrid()
        {
            SubstitutesDatagridWPF = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true };
            SubstituteColumn = new DataGridTextColumn { Header = "Substitute", Binding = new System.Windows.Data.Binding("Substitute"), SortMemberPath = "Substitute" };
            AffixColumn = new DataGridTextColumn { Header = "Affix", Binding = new System.Windows.Data.Binding("Affix"), SortMemberPath = "Affix.Name" };
            RuleColumn = new DataGridTextColumn { Header = "Rule", Binding = new System.Windows.Data.Binding("Rule"), SortMemberPath = "Rule.Name" };
            SubstitutesDatagridWPF.Columns.Add(SubstituteColumn);
            SubstitutesDatagridWPF.Columns.Add(AffixColumn);
            SubstitutesDatagridWPF.Columns.Add(RuleColumn);
            SubstitutesDatagridWPF.MouseDoubleClick += (sender, e) => Edit();

            ContextMenu menu = new ContextMenu();
            AddSubstitute = AddMenuItem(menu, "Add substitute...", (sender, e) => AddSubstituteEvent?.Invoke(this, EventArgs.Empty));
            EditSubstitute = AddMenuItem(menu, "Edit substitute...", (sender, e) => Edit());
            menu.Items.Add(new Separator());
            AddMenuItem(menu, "Select all", (sender, e) => SubstitutesDatagridWPF.SelectedAllRows());
            AddMenuItem(menu, "Copy to clipboard", (sender, e) => SubstitutesDatagridWPF.CopyContentToClipboard());
            menu.Items.Add(new Separator());
            Refresh = AddMenuItem(menu, "Refresh", (sender, e) => RefreshEvent?.Invoke(this, EventArgs.Empty));
            menu.Opened += (sender, e) => EditSubstitute.IsEnabled = SubstitutesDatagridWPF.SelectedItem != null;
            Host(SubstitutesDatagridWPF, menu);
        }

        public DataGrid SubstitutesDatagridWPF { get; private set; }

        public DataGridTextColumn SubstituteColumn { get; private set; }

        public DataGridTextColumn AffixColumn { get; private set; }

        public DataGridTextColumn RuleColumn { get; private set; }

        public MenuItem AddSubstitute { get; private set; }

        public MenuItem EditSubstitute { get; private set; }

        public MenuItem Refresh { get; private set; }

        /// <summary>
        /// A substitute the grid hands to the edit event in place of the selected one; none here.
        /// </summary>
        public Cake.Engine.Substitute NewEditingSubstituteInDuplicate { get; private set; }

        /// <summary>
        /// Opens the grid on the data store: the affix column shows only when substitute types are shown,
        /// the add and refresh actions only when the hosting form can act on them.
        /// </summary>
        public bool Init(DataStore dataStore, bool showAffixes, bool showAddAction, bool showRefreshAction)
        {
            AffixColumn.Visibility = showAffixes ? Visibility.Visible : Visibility.Collapsed;
            AddSubstitute.Visibility = showAddAction ? Visibility.Visible : Visibility.Collapsed;
            Refresh.Visibility = showRefreshAction ? Visibility.Visible : Visibility.Collapsed;
            return Open(dataStore);
        }

        private void Edit()
        {
            if (SubstitutesDatagridWPF.SelectedItem != null)
            {
                NewEditingSubstituteInDuplicate = null;
                EditSubstituteEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
