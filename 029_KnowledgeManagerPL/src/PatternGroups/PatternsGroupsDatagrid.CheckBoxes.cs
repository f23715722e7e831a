using System;
using System.Collections.Generic;
using Cake.Engine;
using KnowledgeManager.PL.Extensions;

namespace KnowledgeManager.PL.PatternGroups
{
    /// <summary>
    /// The grid in 017's rule groups screen: the groups ticked in its check-box column (kept on the engine's groups),
    /// and the filter refreshes the screen listens to.
    /// </summary>
    public partial class PatternsGroupsDatagrid
    {
        public event EventHandler RefreshPatternGroupsFiltersView;

        public event EventHandler RefreshPatternsFiltersView;

        public HashSet<Pattern_Group> GetSelectedPatternsGroups()
        {
            return dataStore.Engine.Pattern_Groups.GetSelectedCakeElementsForCheckBox<Pattern_Group>();
        }

        public void ClearPropertiesCheckbox()
        {
            dataStore.Engine.Pattern_Groups.ClearPropertiesCheckboxInDataGrid<Pattern_Group>();
        }
    }
}
