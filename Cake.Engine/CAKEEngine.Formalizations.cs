namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<Formalization> formalizations;

        /// <summary>
        /// The formalizations of the engine's rules, by code.
        /// </summary>
        public CakeIntegerDictionary<Formalization> Formalizations
        {
            get { return formalizations ?? (formalizations = new CakeIntegerDictionary<Formalization>()); }
        }
    }
}
