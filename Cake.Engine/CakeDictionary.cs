using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// The engine's dictionary. Synchronized asks for a dictionary that several threads share; the
    /// callers lock it themselves, so it changes nothing here.
    /// </summary>
    public partial class CakeDictionary<K, V> : Dictionary<K, V>
    {
        public CakeDictionary()
        {
        }

        public CakeDictionary(bool Synchronized)
        {
            this.Synchronized = Synchronized;
        }

        public bool Synchronized { get; private set; }
    }
}
