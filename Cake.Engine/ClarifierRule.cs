namespace Cake.Engine
{
    /// <summary>
    /// A clarification / normalization rule of the engine.
    /// </summary>
    public partial class ClarifierRule : CAKEElement
    {
        public ClarifierRule(CAKEEngine Engine, int InternalCode, string Name)
            : base(Engine, InternalCode)
        {
            this.Name = Name;
        }

        public string Name { get; set; }

        /// <summary>
        /// The fixed code of the rule, the same in every repository.
        /// </summary>
        public int JC { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
