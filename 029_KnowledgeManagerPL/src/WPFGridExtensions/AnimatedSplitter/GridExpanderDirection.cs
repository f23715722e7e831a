using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using System.Windows;
using System.Drawing.Printing;
using Cake.Utilities;

namespace KnowledgeManager.PL.WPFGridExtensions.AnimatedSplitter
{
    /// <summary>
    /// Determines the GridExpanderDirection
    /// </summary>
    public enum GridExpanderDirection
    {
        /// <summary>
        /// No direction specified
        /// </summary>
        None = 0,
        /// <summary>
        /// Go to Next
        /// </summary>
        Next = 1,
        /// <summary>
        /// Go to Previous
        /// </summary>
        Previous = 2
    }
}
