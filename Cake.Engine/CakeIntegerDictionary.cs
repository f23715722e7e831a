using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// The engine's dictionary of elements keyed by their integer code. Synchronized asks for a
    /// dictionary that several threads share; the callers lock it themselves.
    /// </summary>
    public partial class CakeIntegerDictionary<T> : Dictionary<int, T>
    {
        public CakeIntegerDictionary()
        {
        }

        public CakeIntegerDictionary(bool Synchronized)
        {
            this.Synchronized = Synchronized;
        }

        public bool Synchronized { get; private set; }
    }
}
