using System.Linq;

namespace Cake.Engine
{
    public partial class Term_Tag
    {
        /// <summary>
        /// Whether the tag is one of the engine's unclassified tags (noun, verb, adjective, adverb) or below one.
        /// </summary>
        public bool HasAnUnclassifiedTermTag
        {
            get
            {
                return Engine != null && new[] { Engine.Unclassified_NounType, Engine.Unclassified_VerbType, Engine.Unclassified_AdjectiveType, Engine.Unclassified_AdverbType }
                    .Any(unclassified => unclassified != null && (this == unclassified || IsTerm_TagWithinMyAncestors(unclassified)));
            }
        }

        /// <summary>
        /// Whether a term of the tag is suggested as one of the domain: all but the unclassified ones.
        /// </summary>
        public bool BelongsToDomain_Suggested
        {
            get { return !HasAnUnclassifiedTermTag; }
        }
    }
}
