using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<AI> ais;

        /// <summary>
        /// The engine's stored configurations (indexer and retrieval) by code; the lists bind to its observable
        /// collection.
        /// </summary>
        public CakeIntegerDictionary<AI> AIs
        {
            get { return ais ?? (ais = new CakeIntegerDictionary<AI>()); }
        }

        /// <summary>
        /// A new stored configuration of the type, with the lowest free code above zero.
        /// </summary>
        public AI AddAI(string Name, ConfigurationType Type)
        {
            byte code = 1;
            while (AIs.ContainsKey(code))
            {
                code++;
            }
            AI ai = new AI(code, Name, Type);
            AIs.Add(code, ai);
            return ai;
        }
    }
}
