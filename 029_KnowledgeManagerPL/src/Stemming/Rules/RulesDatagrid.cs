using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Extensions;

namespace KnowledgeManager.PL.Stemming.Rules
{
    /// <summary>
    /// The stemming rules grid that the rule list hosts in an ElementHost: a check box, description and
    /// enabled state per rule, and the context menu whose actions the hosting list carries out.
    /// </summary>
    public class RulesDatagrid : StemmingDatagrid
    {
        public event EventHandler StemmingRulesDataGridDoubleClick;

        public RulesDatagrid()
        {
            StemmingRulesDatagridWPF = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true };
            SelectedColumn = new DataGridCheckBoxColumn { Binding = new System.Windows.Data.Binding("SelectedCakeElement") };
            DescriptionColumn = new DataGridTextColumn { Header = "Description", Binding = new System.Windows.Data.Binding("Name"), SortMemberPath = "Name" };
            EnabledColumn = new DataGridCheckBoxColumn { Header = "Enabled", Binding = new System.Windows.Data.Binding("Enabled") };
            StemmingRulesDatagridWPF.Columns.Add(SelectedColumn);
            StemmingRulesDatagridWPF.Columns.Add(DescriptionColumn);
            StemmingRulesDatagridWPF.Columns.Add(EnabledColumn);
            StemmingRulesDatagridWPF.MouseDoubleClick += (sender, e) => StemmingRulesDataGridDoubleClick?.Invoke(this, EventArgs.Empty);

            ContextMenu menu = new ContextMenu();
            AddStemmingRule = AddMenuItem(menu, "Add rule...");
            EditStemmingRule = AddMenuItem(menu, "Edit rule...");
            DuplicateStemmingRule = AddMenuItem(menu, "Duplicate rule...");
            RemoveStemmingRules = AddMenuItem(menu, "Remove rules");
            ChangeEnabledStemmingRule = AddMenuItem(menu, "Enabled");
            ChangeEnabledStemmingRule.IsCheckable = true;
            menu.Items.Add(new Separator());
            SelectAllRows = AddMenuItem(menu, "Select all");
            UnselectRows = AddMenuItem(menu, "Select none");
            CopyToClipboard = AddMenuItem(menu, "Copy to clipboard");
            menu.Items.Add(new Separator());
            Refresh = AddMenuItem(menu, "Refresh");
            Host(StemmingRulesDatagridWPF, menu);
        }

        public DataGrid StemmingRulesDatagridWPF { get; private set; }

        public DataGridCheckBoxColumn SelectedColumn { get; private set; }

        public DataGridTextColumn DescriptionColumn { get; private set; }

        public DataGridCheckBoxColumn EnabledColumn { get; private set; }

        public MenuItem AddStemmingRule { get; private set; }

        public MenuItem EditStemmingRule { get; private set; }

        public MenuItem DuplicateStemmingRule { get; private set; }

        public MenuItem RemoveStemmingRules { get; private set; }

        public MenuItem ChangeEnabledStemmingRule { get; private set; }

        public MenuItem SelectAllRows { get; private set; }

        public MenuItem UnselectRows { get; private set; }

        public MenuItem CopyToClipboard { get; private set; }

        public MenuItem Refresh { get; private set; }

        public bool Init(DataStore dataStore)
        {
            return Open(dataStore);
        }

        /// <summary>
        /// The rules ticked in the check-box column.
        /// </summary>
        public HashSet<Cake.Engine.Rule> GetSelectedNormalizationRules()
        {
            return dataStore == null ? new HashSet<Cake.Engine.Rule>() : DatagridWPFExtensions.GetSelectedCakeElementsForCheckBox(dataStore.Engine.Rules);
        }

        /// <summary>
        /// Clears the ticks of the check-box column.
        /// </summary>
        public void ClearPropertiesCheckbox()
        {
            if (dataStore != null)
            {
                DatagridWPFExtensions.ClearPropertiesCheckboxInDataGrid(dataStore.Engine.Rules);
            }
        }
    }
}
