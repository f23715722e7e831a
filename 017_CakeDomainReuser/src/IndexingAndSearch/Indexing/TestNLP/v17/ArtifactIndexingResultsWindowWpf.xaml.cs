/*
 * WPF window that shows indexing results for one artifact through its embedded results control.
 * Init sets the localized title and returns whatever the control's Init returns.
 */
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using WindowWF = System.Windows.Window;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.v17
{
    /// <summary>
    /// Interaction logic for ArtifactIndexingResultsWindowWpf.xaml
    /// </summary>
    public partial class ArtifactIndexingResultsWindowWpf : WindowWF
    {
        public ArtifactIndexingResultsWindowWpf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inits the user control
        /// </summary>
        /// <returns></returns>
        public bool Init(DataStore dataStore, Artifact artifact)
        {
            this.Title = Properties.Resources.INDEXING_RESULTS;
            return this.IndexingResultsUserControl.Init(dataStore, artifact);
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and returns true from ShowDialog when the
            // window was opened modally.
            DialogResult = true;
        }
    }
}
