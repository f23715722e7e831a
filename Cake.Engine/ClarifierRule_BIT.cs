namespace Cake.Engine
{
    /// <summary>
    /// One application of a clarifier rule: the rule it stands for and the rule that substitutes it.
    /// </summary>
    public partial class ClarifierRule_BIT : CAKEElement
    {
        public ClarifierRule_BIT(CAKEEngine Engine, int InternalCode, ClarifierRule Rule, ClarifierRule Substitute_Rule)
            : base(Engine, InternalCode)
        {
            this.Rule = Rule;
            this.Substitute_Rule = Substitute_Rule;
        }

        public ClarifierRule Rule { get; set; }

        public ClarifierRule Substitute_Rule { get; set; }
    }
}
