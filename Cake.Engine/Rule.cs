namespace Cake.Engine
{
    /// <summary>
    /// A stemming rule of the engine (it turns a word form into its stem).
    /// </summary>
    public partial class Rule : CAKEElement
    {
        public Rule(CAKEEngine Engine, int InternalCode, string Name)
            : base(Engine, InternalCode)
        {
            this.Name = Name;
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
