using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.Indexer;
using Quarinor.Bll;
using Quarinor.Dal;
using Quarinor.Face;

namespace Quarinor.PL
{
    /// <summary>
    /// Lets the user pick one of the metrics set baselines of the quality database (the blocks
    /// kept as default metric sets); the pick is SelectedMetricSetId and SelectedMetricName.
    /// </summary>
    public partial class MetricsSelectorWindow : Window
    {
        public MetricsSelectorWindow()
        {
            InitializeComponent();
        }

        public int SelectedMetricSetId { get; private set; }

        public string SelectedMetricName { get; private set; }

        /// <summary>
        /// Lists the metric sets, the one with selectedMetricSetId chosen. A title and a
        /// description replace the window's own when given; the sets in excludedMetricSetIds
        /// are not offered.
        /// </summary>
        public void Init(DataBaseManager dbManager, int selectedMetricSetId, ref Indexer indexer, IBlock currentBlock,
            bool showDefaultMetricSets, bool allowCreate, bool allowEdit, string title, string description,
            IEnumerable<int> excludedMetricSetIds, Window owner)
        {
            if (!string.IsNullOrEmpty(title))
            {
                Title = title;
            }
            if (!string.IsNullOrEmpty(description))
            {
                txtDescription.Text = description;
            }
            Owner = owner;

            List<IrqaBlock.IrqaBlockRow> metricSets = dbManager.BlockRepository.GetDefaultBlocksForDefaultMetrics()
                .Where(row => excludedMetricSetIds == null || !excludedMetricSetIds.Contains(row.id)).ToList();
            lstMetricSets.ItemsSource = metricSets;
            lstMetricSets.SelectedItem = metricSets.FirstOrDefault(row => row.id == selectedMetricSetId);
        }

        private void lstMetricSets_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            btnOk.IsEnabled = lstMetricSets.SelectedItem != null;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (lstMetricSets.SelectedItem is IrqaBlock.IrqaBlockRow metricSet)
            {
                SelectedMetricSetId = metricSet.id;
                SelectedMetricName = metricSet.Name;
                DialogResult = true;
            }
        }
    }
}
