using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// The term's KEs in the semantic model that hold content of their own (an artifact).
        /// </summary>
        public List<KE> AllSubArtifactsInSCM()
        {
            return MyKEsInSCM().Where(ke => ke.ArtifactAsReference != null).ToList();
        }

        /// <summary>
        /// Whether one of the term's KEs in the semantic model holds content of its own.
        /// </summary>
        public bool HasSubArtifactsInSCM
        {
            get { return AllSubArtifactsInSCM().Count > 0; }
        }
    }
}
