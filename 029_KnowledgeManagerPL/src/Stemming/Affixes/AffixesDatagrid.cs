using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter;

namespace KnowledgeManager.PL.Stemming.Affixes
{
    /// <summary>
    /// The affixes grid that the affix list hosts in an ElementHost: one row per affix with its type, and
    /// the refresh, select and copy actions of its context menu.
    /// </summary>
    public class AffixesDatagrid : UserControl
    {
        private DataStore dataStore;

        public AffixesDatagrid()
        {
            Grid grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());

            AnimatedSplitter = new AnimatedGridSplitter();
            grid.Children.Add(AnimatedSplitter);

            AffixesDatagridWPF = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true };
            AffixColumn = new DataGridTextColumn { Header = "Affix", Binding = new System.Windows.Data.Binding("Name"), SortMemberPath = "Name" };
            TypeColumn = new DataGridTextColumn { Header = "Type", Binding = new System.Windows.Data.Binding("Type"), SortMemberPath = "Type" };
            AffixesDatagridWPF.Columns.Add(AffixColumn);
            AffixesDatagridWPF.Columns.Add(TypeColumn);
            Grid.SetRow(AffixesDatagridWPF, 1);
            grid.Children.Add(AffixesDatagridWPF);

            ContextMenu menu = new ContextMenu();
            MenuItem selectAll = new MenuItem { Header = "Select all" };
            selectAll.Click += (sender, e) => AffixesDatagridWPF.SelectedAllRows();
            menu.Items.Add(selectAll);
            MenuItem copy = new MenuItem { Header = "Copy to clipboard" };
            copy.Click += (sender, e) => AffixesDatagridWPF.CopyContentToClipboard();
            menu.Items.Add(copy);
            menu.Items.Add(new Separator());
            Refresh = new MenuItem { Header = "Refresh" };
            menu.Items.Add(Refresh);
            AffixesDatagridWPF.ContextMenu = menu;

            Content = grid;
        }

        public DataGrid AffixesDatagridWPF { get; private set; }

        public DataGridTextColumn AffixColumn { get; private set; }

        public DataGridTextColumn TypeColumn { get; private set; }

        public AnimatedGridSplitter AnimatedSplitter { get; private set; }

        public MenuItem Refresh { get; private set; }

        public bool InitForAffixes(DataStore dataStore)
        {
            this.dataStore = dataStore;
            return dataStore != null;
        }
    }
}
