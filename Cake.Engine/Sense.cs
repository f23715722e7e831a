namespace Cake.Engine
{
    /// <summary>
    /// A meaning a name already has in the vocabulary: the term that carries it.
    /// </summary>
    public class Sense
    {
        public Sense(Term Term)
        {
            this.Term = Term;
        }

        public Term Term { get; private set; }
    }
}
