using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// The engine's dictionary of elements keyed by their integer code.
    /// </summary>
    public class CakeIntegerDictionary<T> : Dictionary<int, T>
    {
    }
}
