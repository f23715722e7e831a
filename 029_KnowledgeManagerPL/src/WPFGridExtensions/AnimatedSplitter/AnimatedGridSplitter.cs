using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter
{
    /// <summary>
    /// The splitter between a list's filter panel and its grid: a double click asks the hosting list to show or
    /// hide its filters.
    /// </summary>
    public class AnimatedGridSplitter : GridSplitter
    {
        public event EventHandler ExpandOrCollapseFilters;

        public AnimatedGridSplitter()
        {
            HorizontalAlignment = HorizontalAlignment.Stretch;
            ResizeDirection = GridResizeDirection.Rows;
            MinHeight = 5;
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ExpandOrCollapseFilters?.Invoke(this, EventArgs.Empty);
        }
    }
}
