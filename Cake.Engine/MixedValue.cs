using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// The values a CakeDictionary holds under one key: Simple when it holds one, MultipleCollection (Simple
    /// null) when it holds several.
    /// </summary>
    public class MixedValue<T>
    {
        public T Simple { get; set; }

        public List<T> MultipleCollection { get; set; }
    }
}
