using System;

namespace Quarinor.Bll
{
    /// <summary>
    /// A verification (or validation) evolution view frozen at one date, saved to a file.
    /// </summary>
    public class VandVEvolutionSnapshot
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsVerification { get; set; }

        public DateTime SnapshotDate { get; set; }
    }
}
