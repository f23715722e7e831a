using System;

namespace Quarinor.Bll
{
    /// <summary>
    /// A quality evolution view frozen at one date, saved to a file to be viewed later.
    /// </summary>
    public class QualityEvolutionSnapshot
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public DateTime SnapshotDate { get; set; }
    }
}
