namespace Cake.Engine
{
    /// <summary>
    /// A contraction of the engine: a short form that stands for a term (the term's deletion is refused while one names it).
    /// </summary>
    public partial class Contraction : CAKEElement
    {
        public Contraction(CAKEEngine Engine, int InternalCode, string ShortForm, Term Term)
            : base(Engine, InternalCode)
        {
            this.ShortForm = ShortForm;
            this.Term = Term;
        }

        public string ShortForm { get; set; }

        public Term Term { get; set; }

        public override string ToString()
        {
            return ShortForm;
        }
    }

    /// <summary>
    /// A qualification of the engine: a term qualifying another (the term's deletion is refused while one names it).
    /// </summary>
    public partial class Qualification : CAKEElement
    {
        public Qualification(CAKEEngine Engine, int InternalCode, Term Term, Term Qualifier)
            : base(Engine, InternalCode)
        {
            this.Term = Term;
            this.Qualifier = Qualifier;
        }

        public Term Term { get; set; }

        public Term Qualifier { get; set; }

        public override string ToString()
        {
            return Term != null ? Term.Name : string.Empty;
        }
    }
}
