using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// The formalization of one input: its occurrences (KE), relationships (RSHP) and attribute
    /// values (Meta).
    /// </summary>
    public partial class Artifact : KE
    {
        public Artifact(CAKEEngine Engine, int InternalCode, string Name)
            : base(Engine, InternalCode)
        {
            this.Name = Name;
            this.KEs = new List<KE>();
            this.RSHPs = new List<RSHP>();
            this.MetaProperties = new List<Meta>();
        }

        public string Name { get; set; }

        /// <summary>
        /// The occurrences of terms that belong to no relationship.
        /// </summary>
        public List<KE> KEs { get; private set; }

        public List<RSHP> RSHPs { get; private set; }

        public List<Meta> MetaProperties { get; private set; }

        public void DeleteContents()
        {
            KEs.Clear();
            RSHPs.Clear();
            MetaProperties.Clear();
        }
    }
}
