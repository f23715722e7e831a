namespace Cake.Engine
{
    public partial class Abc
    {
        /// <summary>
        /// Whether the rule is switched on (rules are on until the tokenization screen switches them off).
        /// </summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The rule's place among the rules, by which the tokenization screen lists and filters them.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// The term tag and the semantic the rule gives what it matches, by which the screen filters the rules.
        /// </summary>
        public Term_Tag Term_Tag { get; set; }

        public SemanticItem Semantics { get; set; }
    }
}
