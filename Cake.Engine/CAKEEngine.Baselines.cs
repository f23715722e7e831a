/*
 * Gives the engine's baselines by code, creating the empty dictionary on first access so the
 * property is never null.
 */
namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<Ontology_Baseline> baselines;

        /// <summary>
        /// The engine's baselines by code.
        /// </summary>
        public CakeIntegerDictionary<Ontology_Baseline> Baselines
        {
            get { return baselines ?? (baselines = new CakeIntegerDictionary<Ontology_Baseline>()); }
        }
    }
}
