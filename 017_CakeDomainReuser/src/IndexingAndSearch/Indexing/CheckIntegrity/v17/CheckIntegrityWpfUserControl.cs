using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.CheckIntegrity.v17
{
    /// <summary>
    /// The inference rules' integrity check (the main window's patterns tab): each live rule of the group given (every
    /// group when none) with whether the data store's indexer still matches the rule's own example with it.
    /// </summary>
    public class CheckIntegrityWpfUserControl : UserControl
    {
        private readonly ListView resultsListView;
        private DataStore dataStore;
        private Pattern_Group patternGroup;
        private bool onlyFailingRules;

        public CheckIntegrityWpfUserControl()
        {
            GridView gridView = new GridView();
            gridView.Columns.Add(new GridViewColumn { Header = "Rule", DisplayMemberBinding = new System.Windows.Data.Binding("Key") });
            gridView.Columns.Add(new GridViewColumn { Header = "Example matched", DisplayMemberBinding = new System.Windows.Data.Binding("Value") });
            resultsListView = new ListView { Name = "resultsListView", View = gridView };
            Content = resultsListView;
        }

        /// <param name="dataStore">The data store whose rules and indexer are checked.</param>
        /// <param name="patternGroup">The group whose rules are checked; null for every rule.</param>
        /// <param name="onlyFailingRules">Whether only the rules whose example is not matched are listed.</param>
        public void Init(DataStore dataStore, Pattern_Group patternGroup, bool onlyFailingRules)
        {
            this.dataStore = dataStore;
            this.patternGroup = patternGroup;
            this.onlyFailingRules = onlyFailingRules;
            RefreshPatterns();
        }

        /// <summary>
        /// Checks the rules again (those added since the last check too).
        /// </summary>
        public void RefreshPatterns()
        {
            List<KeyValuePair<string, bool>> results = new List<KeyValuePair<string, bool>>();
            if (dataStore != null && dataStore.Indexer != null)
            {
                foreach (Pattern pattern in dataStore.Engine.Patterns.Values.Where(p => p.State != CAKEElementState.Deleted && !string.IsNullOrWhiteSpace(p.Example)
                    && (patternGroup == null || patternGroup.Patterns().ContainsKey(p))).OrderBy(p => p.Description))
                {
                    bool isMatch, hasTooManyChildren;
                    string avoidedChildrenRelations;
                    int avoidedChildrenMaxSize;
                    dataStore.Indexer.WhyPatternIsNotMatching(pattern.Example, pattern, out isMatch, out hasTooManyChildren, out avoidedChildrenRelations, out avoidedChildrenMaxSize);
                    if (!onlyFailingRules || !isMatch)
                    {
                        results.Add(new KeyValuePair<string, bool>(pattern.Description, isMatch));
                    }
                }
            }
            resultsListView.ItemsSource = results;
        }
    }
}
