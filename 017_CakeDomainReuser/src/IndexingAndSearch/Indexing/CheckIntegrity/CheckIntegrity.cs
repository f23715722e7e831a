using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.IndexingAndSearch.Indexing.CheckIntegrity.v17;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.CheckIntegrity
{
    /// <summary>
    /// The patterns' integrity check in the main window's WinForms panel: the WPF integrity check of all the pattern
    /// groups hosted.
    /// </summary>
    public class CheckIntegrity : UserControl
    {
        private readonly CheckIntegrityWpfUserControl checkIntegrity = new CheckIntegrityWpfUserControl();

        public CheckIntegrity()
        {
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = checkIntegrity });
        }

        public void Init(DataStore dataStore, FluentRibbonKnowledgeMANAGERMenu mainWindow)
        {
            checkIntegrity.Init(dataStore, null, false);
        }

        /// <summary>
        /// Reads the patterns again and checks them.
        /// </summary>
        public void RefreshPatterns()
        {
            checkIntegrity.RefreshPatterns();
        }
    }
}
