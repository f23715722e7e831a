using DevExpress.Xpf.Grid;

namespace Cake.Utilities
{
    public static class GridControlNoGuiExportExtensions
    {
        /// <summary>
        /// Writes the grid's rows to the spreadsheet at the path without asking anything (the grid's own export); the
        /// options are not used (null).
        /// </summary>
        public static void ExportXLS_NoGui(this GridControl grid, string filePath, object options)
        {
            grid.ExportXLS(filePath);
        }
    }
}
