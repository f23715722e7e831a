using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Term_Tag
    {
        public string Comments { get; set; }

        /// <summary>
        /// Probability of the tag in the domain's texts and number of its appearances there.
        /// </summary>
        public double Prob_Domain { get; set; }

        public int App_Domain { get; set; }

        /// <summary>
        /// Probability of the tag in the base corpus and number of its appearances there.
        /// </summary>
        public double Prob_BaseCorpus { get; set; }

        public int App_BaseCorpus { get; set; }

        /// <summary>
        /// The tag's terms count as nouns (Noun_Type) or verbs (Verb_type) where the tag itself is neither.
        /// </summary>
        public bool Noun_Type { get; set; }

        public bool Verb_type { get; set; }

        /// <summary>
        /// The tag's parent (its more generic tag); null for a root tag.
        /// </summary>
        public Term_Tag GenericTerm_Tag_Simple
        {
            get { return Parent; }
        }

        /// <summary>
        /// One of the engine's own tags (noun, verb, stop word, number, unclassified noun): their code is fixed
        /// and they cannot be deleted.
        /// </summary>
        public bool IsNative
        {
            get
            {
                return Engine != null && (this == Engine.NounType || this == Engine.VerbType || this == Engine.StopWordType
                    || this == Engine.NumberType || this == Engine.Unclassified_NounType);
            }
        }

        /// <summary>
        /// Takes the tag out of the engine. Refused (false) for a native tag and for a tag that still has child
        /// tags or terms.
        /// </summary>
        public bool Delete()
        {
            if (Engine == null || IsNative)
            {
                return false;
            }
            if (Engine.Term_Tags.Values.Any(tag => tag.Parent == this) || Engine.Terms.Values.Any(term => term.Kind == this))
            {
                return false;
            }
            Engine.Term_Tags.Remove(InternalCode);
            State = CAKEElementState.Deleted;
            return true;
        }
    }
}
