namespace Cake.Engine
{
    /// <summary>
    /// An exception of a stemming substitute: a term the substitute is not applied to.
    /// </summary>
    public partial class S_Exception : CAKEElement
    {
        public S_Exception(CAKEEngine Engine, int InternalCode, Substitute Substitute, Term Term)
            : base(Engine, InternalCode)
        {
            this.Substitute = Substitute;
            this.Term = Term;
        }

        public Substitute Substitute { get; set; }

        public Term Term { get; set; }

        public override string ToString()
        {
            return Term != null ? Term.Name : string.Empty;
        }
    }
}
