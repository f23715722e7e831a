using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class SemanticRepository
    {
        /// <summary>
        /// Exports the engine's live clusters as a thesaurus file laid out as a hierarchy (the layout
        /// ImportHierarchicalFileWithTerms reads: one entry a line, indented with tabs by its depth, each cluster inside
        /// the one above it); with exportTerms each cluster's terms follow it one level deeper. The counts of clusters
        /// and terms written come back even when it fails; genPredConcExportedToXML stays null (the file is not XML).
        /// False, with the reason in errors, when the file cannot be written.
        /// </summary>
        public bool ExportHierarchicalFileWithTerms(string fileName, CAKEEngine engine, bool exportTerms, out string errors, out bool? genPredConcExportedToXML,
            out int clustersCount, out int termsCount)
        {
            errors = string.Empty;
            genPredConcExportedToXML = null;
            clustersCount = 0;
            termsCount = 0;
            List<string> lines = new List<string>();
            foreach (SemanticItem root in ExportableClusters(engine, null))
            {
                ExportCluster(engine, root, 0, exportTerms, lines, ref clustersCount, ref termsCount);
            }
            try
            {
                File.WriteAllLines(fileName, lines);
                return true;
            }
            catch (Exception exception)
            {
                errors = exception.Message;
                return false;
            }
        }

        private static IEnumerable<SemanticItem> ExportableClusters(CAKEEngine engine, SemanticItem parent)
        {
            return engine.Semantics.Values.Where(item => item.Type == SemanticType.Cluster && item.Parent == parent && item.State != CAKEElementState.Deleted)
                .OrderBy(item => item.Name, StringComparer.CurrentCultureIgnoreCase);
        }

        private static void ExportCluster(CAKEEngine engine, SemanticItem cluster, int depth, bool exportTerms, List<string> lines, ref int clustersCount, ref int termsCount)
        {
            lines.Add(new string('\t', depth) + cluster.Name);
            clustersCount++;
            if (exportTerms)
            {
                foreach (Term term in cluster.Terms().Where(term => term.State != CAKEElementState.Deleted).OrderBy(term => term.Name, StringComparer.CurrentCultureIgnoreCase))
                {
                    lines.Add(new string('\t', depth + 1) + term.Name);
                    termsCount++;
                }
            }
            foreach (SemanticItem child in ExportableClusters(engine, cluster))
            {
                ExportCluster(engine, child, depth + 1, exportTerms, lines, ref clustersCount, ref termsCount);
            }
        }
    }
}
