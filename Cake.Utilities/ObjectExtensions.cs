using System;

namespace Cake.Utilities
{
    /// <summary>
    /// Type checks on any object.
    /// </summary>
    public static partial class ObjectExtensions
    {
        /// <summary>
        /// Whether the object is of the type (or, with includeSubclasses, of a type derived from it or implementing
        /// it); false for null.
        /// </summary>
        public static bool CanCastObjectToType(this object value, Type type, bool includeSubclasses)
        {
            if (value == null || type == null)
            {
                return false;
            }
            Type valueType = value.GetType();
            return valueType == type || (includeSubclasses && type.IsAssignableFrom(valueType));
        }
    }
}
