using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private Dictionary<byte, AI> ais;

        /// <summary>
        /// The engine's stored configurations (indexer and retrieval) by code.
        /// </summary>
        public Dictionary<byte, AI> AIs
        {
            get { return ais ?? (ais = new Dictionary<byte, AI>()); }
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
