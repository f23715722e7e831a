namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The term as one side of the relationship (concept order 1 or 2).
        /// </summary>
        public KE AddKE(RSHP Rshp, Term Term, byte ConceptOrder)
        {
            return new KE(Rshp, Term, ConceptOrder, 0, 0, 0, NextCode());
        }
    }
}
