namespace Cake.Engine
{
    /// <summary>
    /// What a stemming substitute holds (its text is read as Substitute.Substitute, a member C# lets only a base
    /// class declare): the text an affix is replaced with, the affix and rule it belongs to, and the number and
    /// gender or person of the word form before (source) and after (target).
    /// </summary>
    public abstract class SubstituteElement : CAKEElement
    {
        protected SubstituteElement(CAKEEngine Engine, int InternalCode)
            : base(Engine, InternalCode)
        {
        }

        public string Substitute { get; set; }

        public Affix Affix { get; set; }

        public Rule Rule { get; set; }

        /// <summary>
        /// The substitute replaces the whole word, not only its affix.
        /// </summary>
        public bool Complete { get; set; }

        public int Source_Number { get; set; }

        public int Source_Gender_Person { get; set; }

        public int Target_Number { get; set; }

        public int Target_Gender_Person { get; set; }
    }
}
