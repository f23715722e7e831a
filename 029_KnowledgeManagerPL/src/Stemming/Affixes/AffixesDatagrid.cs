using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Extensions;

namespace KnowledgeManager.PL.Stemming.Affixes
{
    /// <summary>
    /// The affixes grid that the affix lists host: one row per affix of the engine with its type, filtered by text
    /// and type, and the refresh, select and copy actions of its context menu.
    /// </summary>
    public class AffixesDatagrid : StemmingDatagrid
    {
        public AffixesDatagrid()
        {
            AffixesDatagridWPF = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true };
            AffixColumn = new DataGridTextColumn { Header = "Affix", Binding = new System.Windows.Data.Binding("Item"), SortMemberPath = "Item" };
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

        /// <summary>
        /// The view over the engine's affixes that the grid shows; null until InitForAffixes.
        /// </summary>
        public ICollectionView AffixesView { get; private set; }

        /// <summary>
        /// Shows the data store engine's affixes (its collection made observable first, so that later additions
        /// reach the grid), by text.
        /// </summary>
        public bool InitForAffixes(DataStore dataStore)
        {
            if (!Open(dataStore))
            {
                return false;
            }
            dataStore.Engine.Affixes.CheckCollectionIsObservable();
            AffixesView = AffixesDatagridWPF.LoadDatasInDatagrid(dataStore.Engine.Affixes.ObservableCollection, AffixColumn.SortMemberPath, ListSortDirection.Ascending);
            return true;
        }

        /// <summary>
        /// Shows only the affixes whose text matches the text given and whose type is the type given (any type when
        /// it is empty); how many are shown.
        /// </summary>
        public int ApplyFilters(string affixesText, string type)
        {
            int count = 0;
            if (AffixesView != null)
            {
                Regex textRegex = null;
                bool french = dataStore.Engine.WorkingLanguage != null && dataStore.Engine.WorkingLanguage.Identifier == 33;
                AffixesView.Filter = item =>
                {
                    bool shown = AffixesFilter.Shows(item as Cake.Engine.Affix, affixesText, type, ref textRegex, french);
                    count += shown ? 1 : 0;
                    return shown;
                };
            }
            return count;
        }
    }
}
