using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18.Import
{
    /// <summary>
    /// What an Excel import did: one row per term read, with its import and translation states and comments.
    /// </summary>
    public class ImportResultsWindow : Window
    {
        private readonly DataGrid resultsGrid = new DataGrid { AutoGenerateColumns = true, IsReadOnly = true };

        public ImportResultsWindow()
        {
            Title = "Import results";
            Width = 800;
            Height = 480;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Content = resultsGrid;
        }

        public void Init(ZaldatixImportDataSet.TermsToImportDataTable results)
        {
            resultsGrid.ItemsSource = results != null ? results.DefaultView : null;
        }
    }
}
