using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;

namespace KnowledgeManager.PL.Stemming.Affixes
{
    /// <summary>
    /// The affixes (the main window's terminology tab) in WPF: 029's affixes grid over the data store.
    /// </summary>
    public class WpfAffixesUserControl : UserControl
    {
        private readonly AffixesDatagrid affixesDatagrid;

        public WpfAffixesUserControl()
        {
            affixesDatagrid = new AffixesDatagrid();
            Content = affixesDatagrid;
        }

        /// <param name="dataStore">The data store whose affixes are listed.</param>
        /// <param name="showSplitter">Whether the grid's splitter is shown.</param>
        public bool Init(DataStore dataStore, bool showSplitter)
        {
            if (affixesDatagrid.AnimatedSplitter != null)
            {
                affixesDatagrid.AnimatedSplitter.Visibility = showSplitter ? Visibility.Visible : Visibility.Collapsed;
            }
            return affixesDatagrid.InitForAffixes(dataStore);
        }
    }
}
