using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A thesaurus file laid out as a hierarchy (the TB-IMPORT format): one entry a line, indented with tabs by its
    /// depth; an entry with entries below it is a cluster (inside the cluster one level up), an entry with none is a
    /// term of the cluster above it.
    /// </summary>
    internal class HierarchicalThesaurusFile
    {
        internal class Entry
        {
            public string Name;
            public Entry Parent;
            public List<Entry> Children = new List<Entry>();
        }

        public HierarchicalThesaurusFile(string fileName)
        {
            List<Entry> levels = new List<Entry>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }
                int depth = line.TakeWhile(c => c == '\t').Count();
                if (depth > levels.Count)
                {
                    depth = levels.Count;
                }
                Entry entry = new Entry { Name = line.Trim(), Parent = depth > 0 ? levels[depth - 1] : null };
                if (entry.Parent != null)
                {
                    entry.Parent.Children.Add(entry);
                }
                else
                {
                    Roots.Add(entry);
                }
                levels.RemoveRange(depth, levels.Count - depth);
                levels.Add(entry);
            }
        }

        public List<Entry> Roots { get; } = new List<Entry>();

        /// <summary>
        /// Whether a file lays its entries out in a hierarchy (some line is indented).
        /// </summary>
        public static bool IsHierarchical(string fileName)
        {
            return File.Exists(fileName) && File.ReadLines(fileName).Any(line => line.StartsWith("\t") && line.Trim().Length > 0);
        }
    }
}
