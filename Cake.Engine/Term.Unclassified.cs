using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Term
    {
        /// <summary>
        /// How the term stands in the semantic model: as a knowledge element, or not at all.
        /// </summary>
        public TermType TermTypeInSCM
        {
            get { return BelongsToSCM ? TermType.KNOWLEDGE_ELEMENT : TermType.NONE; }
        }

        /// <summary>
        /// Whether the term's tag is one of the unclassified ones.
        /// </summary>
        public bool IsUnclassifiedTerm()
        {
            return Kind != null && Kind.HasAnUnclassifiedTermTag;
        }

        /// <summary>
        /// Takes the term out of its unclassified tag into the tag that one is below (unclassified noun to noun);
        /// other terms keep theirs.
        /// </summary>
        public void ClassifyTerm()
        {
            if (IsUnclassifiedTerm())
            {
                Term_Tag unclassified = new[] { Engine.Unclassified_NounType, Engine.Unclassified_VerbType, Engine.Unclassified_AdjectiveType, Engine.Unclassified_AdverbType }
                    .First(tag => tag != null && (Kind == tag || Kind.IsTerm_TagWithinMyAncestors(tag)));
                if (unclassified.Parent != null)
                {
                    Kind = unclassified.Parent;
                    NotifyMySelfPropertyChanged();
                }
            }
        }
    }
}
