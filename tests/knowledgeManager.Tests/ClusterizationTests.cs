/*
 * Checks the clusterization repository's name validation, duplication, filtering and deletion, and
 * the save in the single-cluster editor form. Every test works on one engine and DataStore held in
 * memory, made fresh for each test.
 */
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.ClusterizationDataSet;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The checks and lists of the clusterization screen and its single-cluster editor, and the editor's save.
    /// </summary>
    public class ClusterizationTests
    {
        private readonly SessionEngine engine = new SessionEngine();
        private readonly DataStore dataStore;

        /// <summary>
        /// Built here from the engine field, which its initializer has already set before the
        /// constructor body runs.
        /// </summary>
        public ClusterizationTests()
        {
            dataStore = new DataStore(engine, null, null, null, System.DateTime.Now);
        }

        [Fact]
        public void NameOfAnotherClusterIsRefusedIgnoringCase()
        {
            Cluster hydraulics = engine.AddCluster("Hydraulics", "pump OR valve");
            engine.AddCluster("Electrics", "wire");

            // Names are compared ignoring case and surrounding spaces: electrics with spaces
            // around it clashes with Electrics, while HYDRAULICS is the cluster's own name and
            // passes. A null cluster with an existing name is refused.
            Assert.False(dataStore.ClusterizationRepository.ValidateCluster(hydraulics, " electrics "));
            Assert.True(dataStore.ClusterizationRepository.ValidateCluster(hydraulics, "HYDRAULICS"));
            Assert.False(dataStore.ClusterizationRepository.ValidateCluster(null, "hydraulics"));
        }

        [Fact]
        public void DuplicateTakesAFreeNameAndTheFilterListsByNameAndExpression()
        {
            Cluster hydraulics = engine.AddCluster("Hydraulics", "pump OR valve");
            engine.AddCluster("Hydraulics (2)", "hose");

            // Hydraulics (2) is taken, so the clone gets the next free number, (3), and
            // unavailable stays false.
            Assert.True(dataStore.ClusterizationRepository.DuplicateCluster(hydraulics, out Cluster clone, out bool unavailable));
            Assert.Equal("Hydraulics (3)", clone.Name);
            Assert.False(unavailable);
            // The name filter hydr and the expression filter VALVE match ignoring case; the clone
            // carries the same expression, so both rows appear, while Hydraulics (2), with hose,
            // drops out.
            Assert.Equal(new[] { "Hydraulics", "Hydraulics (3)" },
                dataStore.ClusterizationRepository.GetClustersForDataGridView("hydr", "VALVE").Cast<ClusterizationRow>().Select(row => row.Name));
            Assert.True(dataStore.ClusterizationRepository.DeleteCluster(clone));
            // After the clone is deleted, the two original clusters remain.
            Assert.Equal(2, dataStore.ClusterizationRepository.GetClustersForDataGridView().Rows.Count);
        }

        [Fact]
        public void TheEditorRefusesAnotherClustersNameAndSavesAFreeOne()
        {
            Cluster hydraulics = engine.AddCluster("Hydraulics", "pump OR valve");
            engine.AddCluster("Electrics", "wire");
            using (Cake.DomainReuser.Domain.Clusterization.Cluster form = new Cake.DomainReuser.Domain.Clusterization.Cluster())
            {
                Assert.True(form.Init(dataStore, hydraulics, false));
                form.Show();
                Button accept = (Button)form.Controls["acceptButton"];

                // A clashing name keeps the form open and leaves the cluster's name unchanged.
                form.Controls["nameTextBox"].Text = "electrics";
                accept.PerformClick();
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("Hydraulics", hydraulics.Name);

                form.Controls["nameTextBox"].Text = "Hydraulic parts";
                accept.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Hydraulic parts", hydraulics.Name);
            }
        }
    }
}
