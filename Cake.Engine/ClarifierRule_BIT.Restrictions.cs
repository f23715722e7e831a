using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class ClarifierRule_BIT
    {
        private List<Clarifier_Rules_BIT_Subs_Rule> subsRules;

        /// <summary>
        /// What the element checks (a <see cref="Enums.ClarifierRuleBitKind"/>); null while the element is blank.
        /// </summary>
        public int? Type { get; set; }

        public Term Term { get; set; }

        public Term_Tag Term_Tag { get; set; }

        public SemanticItem SemanticItemRestriction { get; set; }

        /// <summary>
        /// Where the element looks, counted from the word the rule tags (negative: before it).
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// The element holds when what it checks is not there.
        /// </summary>
        public bool Deny { get; set; }

        /// <summary>
        /// The stemming rules that may turn the word at the position into the element's term.
        /// </summary>
        public List<Clarifier_Rules_BIT_Subs_Rule> SubsRules
        {
            get { return subsRules ?? (subsRules = new List<Clarifier_Rules_BIT_Subs_Rule>()); }
        }
    }
}
