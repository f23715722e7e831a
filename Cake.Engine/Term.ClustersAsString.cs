using System.Linq;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// The term's clusters by name, comma separated; empty when it has none.
        /// </summary>
        public string All_Clusters_As_String
        {
            get { return Clusters == null ? string.Empty : string.Join(", ", Clusters.Select(c => c.NameFormat).ToArray()); }
        }
    }
}
