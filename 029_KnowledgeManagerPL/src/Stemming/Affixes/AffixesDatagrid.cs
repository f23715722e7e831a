using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Extensions;

namespace KnowledgeManager.PL.Stemming.Affixes
{
    /// <summary>
    /// The affixes grid that the affix list hosts in an ElementHost: one row per affix with its type, and
    /// the refresh, select and copy actions of its context menu.
    /// </summary>
    public class AffixesDatagrid : StemmingDatagrid
    {
        public AffixesDatagrid()
        {
            AffixesDatagridWPF = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true };
            AffixColumn = new DataGridTextColumn { Header = "Affix", Binding = new System.Windows.Data.Binding("Name"), SortMemberPath = "Name" };
            TypeColumn = new DataGridTextColumn { Header = "Type", Binding = new System.Windows.Data.Binding("Type"), SortMemberPath = "Type" };
            AffixesDatagridWPF.Columns.Add(AffixColumn);
            AffixesDatagridWPF.Columns.Add(TypeColumn);

            ContextMenu menu = new ContextMenu();
            AddMenuItem(menu, "Select all", (sender, e) => AffixesDatagridWPF.SelectedAllRows());
            AddMenuItem(menu, "Copy to clipboard", (sender, e) => AffixesDatagridWPF.CopyContentToClipboard());
            menu.Items.Add(new Separator());
            Refresh = AddMenuItem(menu, "Refresh");
            Host(AffixesDatagridWPF, menu);
        }

        public DataGrid AffixesDatagridWPF { get; private set; }

        public DataGridTextColumn AffixColumn { get; private set; }

        public DataGridTextColumn TypeColumn { get; private set; }

        public MenuItem Refresh { get; private set; }

        public bool InitForAffixes(DataStore dataStore)
        {
            return Open(dataStore);
        }
    }
}
