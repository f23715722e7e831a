/*
 * Writes block quality reports as PDF files of plain text lines. Each report is built line by line
 * in a PdfTextDocument and handed to Save, which names the file after the block and the current
 * time. StoreProjectReportInASharedResource works from a dictionary of requirements with their
 * saved quality XML and can list each requirement's metrics. CreateBlockBatchCustomQualityReport
 * prints an IRequirementQuality list, one line each. Both set reportPath to the written file.
 */
using Cake.Engine;
using Cake.Indexer;
using Quarinor.Dal;
using Quarinor.Face;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Quarinor.Bll
{
    /// <summary>
    /// The quality reports of a block, written as PDF files from the quality saved for its requirements.
    /// </summary>
    public partial class IndividualMetricAssessmentRepository
    {
        /// <summary>
        /// Writes the report of a block's requirements (by URI: saved quality XML, quality date,
        /// order in the block, manual XML) into a folder; reportPath gets the file. The short
        /// report lists the quality level of each requirement, the extended one adds its metrics.
        /// </summary>
        public bool StoreProjectReportInASharedResource(
            Func<int, int, int?> getMetricPerTypeIdByMetricIdAndTypeId,
            Func<int, QuarinorMetric.QuarinorMetricRow> getMetricPerTypeByMetricPerTypeId,
            Func<double, int, QuarinorMetricRange.QuarinorMetricRangeRow> getMetricRangeRowByAbsoluteValueAndMetricPerTypeId,
            IBlock block, IrqaBlock.IrqaBlockRow blockRow,
            Dictionary<string, Tuple<string, DateTime, int, string>> workproducts,
            RequirementManagementSystem rms,
            QuarinorMetric.QuarinorMetricDataTable metrics, QuarinorMetric.QuarinorMetricDataTable metricsPerType,
            QuarinorMetricRange.QuarinorMetricRangeDataTable metricRanges,
            string folder, string title, string subtitle, string footer,
            Indexer indexer, bool useCache, string logFile, ref string reportPath, bool isShortReport, bool overwrite)
        {
            PdfTextDocument document = new PdfTextDocument();
            // A blank title falls back to the project's ApplicationName; with no project, that
            // part is empty.
            document.AddLine(String.Format("{0} - {1}", String.IsNullOrWhiteSpace(title) ? block.Project?.ApplicationName : title, blockRow.Name));
            document.AddLine(String.Format("{0}: {1}   {2:yyyy-MM-dd HH:mm}", rms, block.Project?.Name, DateTime.Now));
            document.AddLine(String.Empty);
            // Rows follow Item3, the order in the block, and print it one-based, so order 0
            // becomes "1.". The key (the URI) and Item2, the quality date, follow on the same
            // line.
            foreach (KeyValuePair<string, Tuple<string, DateTime, int, string>> workproduct in workproducts.OrderBy(w => w.Value.Item3))
            {
                // Blank or malformed XML yields null, printed as level "-" with no metric lines.
                XElement quality = ParseQuality(workproduct.Value.Item1);
                document.AddLine(String.Format("{0}. {1}   level {2}   {3:yyyy-MM-dd}", workproduct.Value.Item3 + 1, workproduct.Key,
                    quality?.Attribute("qualityId")?.Value ?? "-", workproduct.Value.Item2));
                if (!isShortReport && quality != null)
                {
                    foreach (XElement metric in quality.Elements("Metric"))
                    {
                        // Each Metric element must carry an integer id. A missing id throws a
                        // NullReferenceException and a non-number a FormatException, and either
                        // one ends the report.
                        int metricId = Int32.Parse(metric.Attribute("id").Value, CultureInfo.InvariantCulture);
                        // Always asks with type 0. When that finds a metric-per-type id, the name
                        // comes from that row (null if the row is missing); otherwise it comes
                        // from the element's name attribute.
                        int? metricPerType = getMetricPerTypeIdByMetricIdAndTypeId(metricId, 0);
                        string name = metricPerType.HasValue ? getMetricPerTypeByMetricPerTypeId(metricPerType.Value)?.Name : metric.Attribute("name")?.Value;
                        document.AddLine(String.Format("      {0}: {1} (level {2})", name, metric.Attribute("value")?.Value, metric.Attribute("qualityId")?.Value));
                    }
                }
            }
            if (!String.IsNullOrWhiteSpace(footer))
            {
                document.AddLine(String.Empty);
                document.AddLine(footer);
            }
            // reportPath changes only when the file is written; the method returns true whenever
            // it does not throw.
            reportPath = Save(document, folder, blockRow.Name);
            return true;
        }

        /// <summary>
        /// Writes the custom (batch) report of a block from the quality of its requirements into a folder.
        /// </summary>
        public bool CreateBlockBatchCustomQualityReport(Indexer indexer, CAKERetrieval retrieval, IBlock block,
            IrqaBlock.IrqaBlockRow blockRow, IrqaProject.IrqaProjectRow projectRow, bool useCache, RequirementManagementSystem rms,
            string logFile, string folder, ref List<IRequirementQuality> workproducts, ref string errorMessage, ref string reportPath)
        {
            // Null or empty input fails with a message and leaves reportPath as it was.
            if (workproducts == null || workproducts.Count == 0)
            {
                errorMessage = "The block has no requirement with a saved quality.";
                return false;
            }
            PdfTextDocument document = new PdfTextDocument();
            document.AddLine(String.Format("{0} - {1}", projectRow?.Name, blockRow.Name));
            document.AddLine(String.Empty);
            foreach (IRequirementQuality workproduct in workproducts)
            {
                // A requirement with no QualityId shows "-" as its level.
                document.AddLine(String.Format("{0}   level {1}   {2}", workproduct.WorkProductInternalCode,
                    workproduct.QualityId?.ToString(CultureInfo.InvariantCulture) ?? "-", workproduct.Description));
            }
            reportPath = Save(document, folder, blockRow.Name);
            return true;
        }

        private static XElement ParseQuality(string xml)
        {
            try
            {
                return String.IsNullOrWhiteSpace(xml) ? null : XElement.Parse(xml);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }

        private static string Save(PdfTextDocument document, string folder, string blockName)
        {
            // Each character not allowed in a file name becomes an underscore, so "A/B" gives
            // "A_B"; a null name becomes "block".
            string name = new string((blockName ?? "block").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            // The time stamp runs to milliseconds, so two reports of one block written a moment
            // apart get different files.
            string path = Path.Combine(folder, String.Format("{0}_{1:yyyyMMddHHmmssfff}.pdf", name, DateTime.Now));
            document.Save(path);
            return path;
        }
    }
}
