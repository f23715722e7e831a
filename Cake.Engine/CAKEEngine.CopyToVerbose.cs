using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// What the last copy into this engine (a library import) took: one line per element.
        /// </summary>
        public List<string> VerboseOfCopyToProcess { get; } = new List<string>();

        /// <summary>
        /// What the last copy left out for not being ontology knowledge.
        /// </summary>
        public List<string> VerboseOfNotOntologyV17 { get; } = new List<string>();

        /// <summary>
        /// What the last copy marked for deleting.
        /// </summary>
        public List<string> VerboseOfItemsToDelete { get; } = new List<string>();

        private void ClearCopyToVerbose()
        {
            VerboseOfCopyToProcess.Clear();
            VerboseOfNotOntologyV17.Clear();
            VerboseOfItemsToDelete.Clear();
        }
    }

    public static class CopyToExtensions
    {
        /// <summary>
        /// The report of a copy: its header, the time it took, then what it took, left out and marked for deleting
        /// (the sections with nothing in them left out).
        /// </summary>
        public static StringBuilder GetStringVerboseFromCopyToVerbose(this List<string> copied, List<string> notOntology, List<string> toDelete, string header, Stopwatch timer)
        {
            StringBuilder report = new StringBuilder();
            report.AppendLine(header);
            report.AppendLine(timer != null ? timer.Elapsed.ToString() : string.Empty);
            foreach (List<string> section in new[] { copied, notOntology, toDelete })
            {
                if (section != null && section.Count > 0)
                {
                    report.AppendLine();
                    foreach (string line in section)
                    {
                        report.AppendLine(line);
                    }
                }
            }
            return report;
        }
    }
}
