namespace Cake.Engine
{
    /// <summary>
    /// A tokenization rule of the engine. C is the rule class (14: separator symbols), A and B its
    /// values (for number words: B the word, A its value), RegularExpression its pattern.
    /// </summary>
    public partial class Abc : CAKEElement
    {
        public Abc(CAKEEngine Engine, int InternalCode, string A, string B, int C, string RegularExpression, string Description, bool RunIteratively)
            : base(Engine, InternalCode)
        {
            this.A = A;
            this.B = B;
            this.C = C;
            this.RegularExpression = RegularExpression;
            this.Description = Description;
            this.RunIteratively = RunIteratively;
        }

        public string A { get; set; }

        public string B { get; set; }

        public int C { get; set; }

        public string RegularExpression { get; set; }

        public string Description { get; set; }

        public bool RunIteratively { get; set; }
    }
}
