using System.Linq;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// Whether one of the term's KEs in the semantic model holds metaproperties of its own.
        /// </summary>
        public bool TermHasMetas
        {
            get { return MyKEsInSCM().Any(ke => ke.ArtifactAsReference != null && ke.ArtifactAsReference.MetaProperties.Count > 0); }
        }
    }
}
