using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// A key may hold several values (the callers add many under one key): Add keeps every
    /// value, and enumerating the dictionary gives each key with its values as a MixedValue (read through the
    /// Dictionary's own members and interfaces, a key holds its first value).
    /// </summary>
    public partial class CakeDictionary<K, V>
    {
        /// <summary>
        /// The values added under a key after its first (the first is the dictionary's own value).
        /// </summary>
        private Dictionary<K, List<V>> laterValues;

        public new void Add(K key, V value)
        {
            if (!ContainsKey(key))
            {
                base.Add(key, value);
                return;
            }
            if (laterValues == null)
            {
                laterValues = new Dictionary<K, List<V>>();
            }
            List<V> values;
            if (!laterValues.TryGetValue(key, out values))
            {
                laterValues.Add(key, values = new List<V>());
            }
            values.Add(value);
        }

        public new void Clear()
        {
            base.Clear();
            laterValues = null;
        }

        public new IEnumerator<KeyValuePair<K, MixedValue<V>>> GetEnumerator()
        {
            foreach (KeyValuePair<K, V> pair in (Dictionary<K, V>)this)
            {
                List<V> later;
                MixedValue<V> value = new MixedValue<V>();
                if (laterValues != null && laterValues.TryGetValue(pair.Key, out later))
                {
                    value.MultipleCollection = new List<V> { pair.Value };
                    value.MultipleCollection.AddRange(later);
                }
                else
                {
                    value.Simple = pair.Value;
                }
                yield return new KeyValuePair<K, MixedValue<V>>(pair.Key, value);
            }
        }
    }
}
