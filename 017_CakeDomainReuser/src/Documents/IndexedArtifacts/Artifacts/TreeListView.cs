/*
 * A TreeView that also carries a GridView column collection and a column-reorder flag as
 * dependency properties, for a template to lay out tree rows as columns.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser.Documents.IndexedArtifacts.Artifacts
{
    public class TreeListView : TreeView
    {

        public static readonly DependencyProperty AllowsColumnReorderProperty = DependencyProperty.Register("AllowsColumnReorder", typeof(bool), typeof(TreeListView), new UIPropertyMetadata(false));

        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(GridViewColumnCollection), typeof(TreeListView), new UIPropertyMetadata(null));



        /// <summary>
        /// Points the default style key at this type, so WPF looks for a style keyed to
        /// TreeListView rather than inheriting the TreeView one.
        /// </summary>
        static TreeListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
        }

        /// <summary>
        /// Each instance gets its own collection, rather than sharing one through the null
        /// registered default.
        /// </summary>
        public TreeListView()
        {
            this.Columns = new GridViewColumnCollection();
        }

        public GridViewColumnCollection Columns
        {

            get { return (GridViewColumnCollection)GetValue(ColumnsProperty); }

            set { SetValue(ColumnsProperty, value); }

        }

        /// <summary>
        /// Defaults to false through its registered metadata; the flag only takes effect where the
        /// template or style reads it.
        /// </summary>
        public bool AllowsColumnReorder
        {

            get { return (bool)GetValue(AllowsColumnReorderProperty); }

            set { SetValue(AllowsColumnReorderProperty, value); }

        }

    }
}
