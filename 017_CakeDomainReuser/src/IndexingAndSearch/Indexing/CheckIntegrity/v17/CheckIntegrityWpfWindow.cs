using System.Windows;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.CheckIntegrity.v17
{
    /// <summary>
    /// The inference rules' integrity check in a window of its own: every live rule with whether the indexer still
    /// matches its example.
    /// </summary>
    public class CheckIntegrityWpfWindow : Window
    {
        private readonly CheckIntegrityWpfUserControl checkIntegrityUserControl = new CheckIntegrityWpfUserControl();

        public CheckIntegrityWpfWindow()
        {
            Title = "Inference rules integrity";
            Width = 640;
            Height = 480;
            Content = checkIntegrityUserControl;
        }

        public void Init(DataStore dataStore)
        {
            checkIntegrityUserControl.Init(dataStore, null, false);
        }
    }
}
