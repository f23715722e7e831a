using System.Linq;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// A variant of this term for the feature model: a new term of the same name, word type, language and
        /// clusters whose original is this term (the original's own original when this is a variant already).
        /// </summary>
        public Term CreateVariabilityTermFromMe()
        {
            Term original = OriginalTermOfVariability ?? this;
            Term variant = Engine.AddTerm(original.Name, original.Kind);
            variant.Language = original.Language;
            variant.OriginalTermOfVariability = original;
            if (original.Clusters != null)
            {
                foreach (SemanticItem cluster in original.Clusters.ToList())
                {
                    variant.AddCluster(cluster);
                }
            }
            return variant;
        }

        public bool IsVariabilityTermOf(Term Original)
        {
            return Original != null && OriginalTermOfVariability == Original;
        }

        /// <summary>
        /// Tells the screens that show the term (and its tooltip) to read it again.
        /// </summary>
        public void NotifyTooltipChanged()
        {
            NotifyMySelfPropertyChanged();
        }
    }
}
