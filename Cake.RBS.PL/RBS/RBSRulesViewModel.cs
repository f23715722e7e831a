using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.RBS.PL.RBS
{
    /// <summary>
    /// The rule list's content: the engine's live rules (of one type when a type is given) in name order,
    /// the rows the search text lets through, and the saving of the rows' edits.
    /// </summary>
    public class RBSRulesViewModel
    {
        private List<RBSRuleRow> rows = new List<RBSRuleRow>();

        public CAKEEngine Repository { get; set; }

        public RBSRuleType? TypeToUse { get; set; }

        public string SearchText { get; set; }

        public IList<RBSRuleRow> Rows
        {
            get { return rows; }
        }

        public void LoadRules()
        {
            rows = new List<RBSRuleRow>();
            if (Repository == null)
            {
                return;
            }
            rows = Repository.RBS_Rules.Values
                .Where(r => r.State != CAKEElementState.Deleted && r.State != CAKEElementState.REMOVED)
                .Where(r => TypeToUse == null || r.Type == TypeToUse.Value)
                .OrderBy(r => r.Name, StringComparer.CurrentCultureIgnoreCase)
                .Select(r => new RBSRuleRow(r))
                .ToList();
        }

        /// <summary>
        /// The rows whose name or description holds the search text (any case); all rows without one.
        /// </summary>
        public IEnumerable<RBSRuleRow> VisibleRows
        {
            get
            {
                if (string.IsNullOrWhiteSpace(SearchText))
                {
                    return rows;
                }
                string text = SearchText.Trim();
                return rows.Where(r => Contains(r.Name, text) || Contains(r.Description, text));
            }
        }

        /// <summary>
        /// Saves every edited row; returns how many rules were written.
        /// </summary>
        public int SaveChanges()
        {
            return rows.Count(r => r.Save());
        }

        private static bool Contains(string value, string text)
        {
            return value != null && value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
