namespace Cake.Engine
{
    /// <summary>
    /// A stemming rule that an element of a tagging rule may apply to the word at its position.
    /// </summary>
    public partial class Clarifier_Rules_BIT_Subs_Rule : CAKEElement
    {
        public Clarifier_Rules_BIT_Subs_Rule(CAKEEngine Engine, int InternalCode, ClarifierRule_BIT ClarifierRule_BIT, Rule Substitute_Rule)
            : base(Engine, InternalCode)
        {
            this.ClarifierRule_BIT = ClarifierRule_BIT;
            this.Substitute_Rule = Substitute_Rule;
        }

        public ClarifierRule_BIT ClarifierRule_BIT { get; set; }

        public Rule Substitute_Rule { get; set; }
    }
}
