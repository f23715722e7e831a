namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<Contraction> contractions;
        private CakeIntegerDictionary<Qualification> qualifications;

        /// <summary>
        /// The engine's contractions (short forms standing for terms).
        /// </summary>
        public CakeIntegerDictionary<Contraction> Contractions
        {
            get { return contractions ?? (contractions = new CakeIntegerDictionary<Contraction>()); }
        }

        /// <summary>
        /// The engine's qualifications (terms qualifying other terms).
        /// </summary>
        public CakeIntegerDictionary<Qualification> Qualifications
        {
            get { return qualifications ?? (qualifications = new CakeIntegerDictionary<Qualification>()); }
        }
    }
}
