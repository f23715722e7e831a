using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter;

namespace KnowledgeManager.PL.Stemming
{
    /// <summary>
    /// A stemming grid that the stemming lists and forms host in an ElementHost: the splitter above the grid,
    /// the grid with its context menu, and the data store it was opened on.
    /// </summary>
    public abstract class StemmingDatagrid : UserControl
    {
        protected DataStore dataStore;

        public AnimatedGridSplitter AnimatedSplitter { get; private set; }

        /// <summary>
        /// Shows the splitter and, below it, the grid with the context menu.
        /// </summary>
        protected void Host(DataGrid dataGrid, ContextMenu menu)
        {
            Grid grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());

            AnimatedSplitter = new AnimatedGridSplitter();
            grid.Children.Add(AnimatedSplitter);

            Grid.SetRow(dataGrid, 1);
            grid.Children.Add(dataGrid);
            dataGrid.ContextMenu = menu;

            Content = grid;
        }

        protected bool Open(DataStore dataStore)
        {
            this.dataStore = dataStore;
            return dataStore != null;
        }

        protected static MenuItem AddMenuItem(ContextMenu menu, string header, RoutedEventHandler click = null)
        {
            MenuItem item = new MenuItem { Header = header };
            item.Click += click;
            menu.Items.Add(item);
            return item;
        }
    }
}
