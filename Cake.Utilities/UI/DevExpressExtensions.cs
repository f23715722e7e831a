// Cake.Utilities: the grids' search filter over a DevExpress grid.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DevExpress.Xpf.Grid;

namespace Cake.Utilities
{
    public static class DevExpressExtensions
    {
        private static readonly Regex HtmlTags = new Regex("<[^>]*>", RegexOptions.Compiled);

        /// <summary>
        /// Decides whether the row is shown for the text typed in the grid's search panel: the row is shown
        /// when the column's value holds the text (case and, for Japanese, width ignored; HTML tags dropped
        /// first when asked). A blank search leaves the row alone. The compiled search is kept in searchRegexCompiled
        /// and built again only when the text changes. The language is not used to filter.
        /// </summary>
        public static void OnCustomRowFilterNeeded(this RowFilterEventArgs e, GridColumn column, bool applyHmtlToStringTransform, bool isJapanese,
            object language, ref Regex searchRegexCompiled)
        {
            GridControl grid = e == null ? null : e.Source as GridControl;
            TableView view = grid == null ? null : grid.View as TableView;
            string search = view == null ? null : view.SearchString;
            if (string.IsNullOrWhiteSpace(search) || column == null)
            {
                return;
            }
            search = search.Trim();
            if (isJapanese)
            {
                search = search.Normalize(System.Text.NormalizationForm.FormKC);
            }
            string pattern = Regex.Escape(search);
            if (searchRegexCompiled == null || searchRegexCompiled.ToString() != pattern)
            {
                searchRegexCompiled = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Compiled);
            }
            string text = ValueOf(e.Row, column.FieldName);
            if (applyHmtlToStringTransform)
            {
                text = HtmlTags.Replace(text, string.Empty);
            }
            if (isJapanese)
            {
                text = text.Normalize(System.Text.NormalizationForm.FormKC);
            }
            e.Visible = searchRegexCompiled.IsMatch(text);
            e.Handled = true;
        }

        /// <summary>
        /// The grid's selected rows of that type, with its current row when that is not among them.
        /// </summary>
        public static List<T> GetSelectedItemsIncludingCurrenItem<T>(this GridControl grid)
        {
            List<T> items = grid.SelectedItems == null ? new List<T>() : grid.SelectedItems.OfType<T>().ToList();
            if (grid.CurrentItem is T current && !items.Contains(current))
            {
                items.Add(current);
            }
            return items;
        }

        private static string ValueOf(object row, string fieldName)
        {
            object value = null;
            DataRowView rowView = row as DataRowView;
            if (rowView != null)
            {
                if (rowView.Row.Table.Columns.Contains(fieldName))
                {
                    value = rowView[fieldName];
                }
            }
            else if (row != null && !string.IsNullOrEmpty(fieldName))
            {
                PropertyInfo property = row.GetType().GetProperty(fieldName);
                value = property != null ? property.GetValue(row) : row;
            }
            return value == null ? string.Empty : value.ToString();
        }
    }
}
