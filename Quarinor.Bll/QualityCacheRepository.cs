/*
 * Loads all metrics, all metric ranges and the template-to-metrics mapping in three queries and
 * packs them into a QualityCache. The projects list is used only for the count in the verbose log;
 * the queries are not filtered by it.
 */
using Quarinor.Dal;
using System;
using System.Collections.Generic;
using System.Data;

namespace Quarinor.Bll
{
    /// <summary>
    /// Reads the quality cache from the quality database.
    /// </summary>
    public partial class QualityCacheRepository
    {
        private readonly QualityDatabase _database;

        internal QualityCacheRepository(QualityDatabase database)
        {
            _database = database;
        }

        /// <summary>
        /// The metrics and ranges with the metric templates of the given projects' blocks.
        /// </summary>
        public QualityCache GetQualityCache(List<ConnectedProjectsInfo> projects, bool verbose)
        {
            // Every metric is read, ordered by id.
            QuarinorMetric.QuarinorMetricDataTable metrics = _database.Fill(new QuarinorMetric.QuarinorMetricDataTable(),
                "SELECT id, Name, Kind, Description FROM QuarinorMetric ORDER BY id");
            // Ordering by metric and then by LowValue puts each metric's ranges together, from low
            // to high.
            QuarinorMetricRange.QuarinorMetricRangeDataTable ranges = _database.Fill(new QuarinorMetricRange.QuarinorMetricRangeDataTable(),
                "SELECT id, QuarinorMetric, LowValue, HighValue, QualityId FROM QuarinorMetricRange ORDER BY QuarinorMetric, LowValue");

            // Keys are the IrqaBlock column of IrqaBlockMetric (the template block); values are
            // its metric ids, in the order the rows come back.
            Dictionary<int, List<int>> metricsByTemplate = new Dictionary<int, List<int>>();
            DataTable templates = _database.Fill(new DataTable(), "SELECT IrqaBlock, QuarinorMetric FROM IrqaBlockMetric");
            foreach (DataRow row in templates.Rows)
            {
                int template = Convert.ToInt32(row["IrqaBlock"]);
                // The first row for a template creates its list; later rows add to the same list.
                if (!metricsByTemplate.TryGetValue(template, out List<int> ids))
                {
                    ids = new List<int>();
                    metricsByTemplate.Add(template, ids);
                }
                ids.Add(Convert.ToInt32(row["QuarinorMetric"]));
            }
            if (verbose)
            {
                // A null projects list is logged as 0 projects.
                Cake.Engine.GenericLog.GetInstance().WriteEntry(String.Format("Quality cache: {0} metrics, {1} ranges, {2} templates for {3} projects",
                    metrics.Count, ranges.Count, metricsByTemplate.Count, projects?.Count ?? 0));
            }
            return new QualityCache(metrics, ranges, metricsByTemplate);
        }
    }
}
