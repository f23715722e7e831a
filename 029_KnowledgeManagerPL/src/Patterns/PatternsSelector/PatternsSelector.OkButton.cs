using System.Windows;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Patterns.PatternsSelector {
    /// <summary>
    /// The selector as the transformation links editor opens it: its options named, the OK button shown or not
    /// (without it a pattern is chosen by a double click).
    /// </summary>
    public partial class PatternsSelector {

        public bool Init(CAKEEngine engine, int dummy, Pattern_Group patternGroup, bool? showOnlyEnabledPatterns, bool? showOnlyIndexablePatterns, bool multiSelect, bool RQSTool, bool isRat, bool showDeletions, bool includeComplexPatterns = false, bool setOkButtonVisibility = true, PatternsDatagrid_DelegatedActions delegatedActions = null) {
            bool result = Init(engine, dummy, patternGroup, showOnlyEnabledPatterns, showOnlyIndexablePatterns, multiSelect, RQSTool, isRat, showDeletions, includeComplexPatterns, delegatedActions);
            SetOkButtonVisibility(setOkButtonVisibility);
            return result;
        }

        public void Init(DataStore dataStore, Pattern_Group patternGroup, bool? showOnlyEnabledPatterns, bool? showOnlyIndexablePatterns, bool multiSelect, bool RQSTool, bool isRat, bool showDeletions, bool includeComplexPatterns = false, bool setOkButtonVisibility = true, PatternsDatagrid_DelegatedActions delegatedActions = null) {
            Init(dataStore, patternGroup, showOnlyEnabledPatterns, showOnlyIndexablePatterns, multiSelect, RQSTool, isRat, showDeletions, includeComplexPatterns, delegatedActions);
            SetOkButtonVisibility(setOkButtonVisibility);
        }

        private void SetOkButtonVisibility(bool visible) {
            OkButton.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
