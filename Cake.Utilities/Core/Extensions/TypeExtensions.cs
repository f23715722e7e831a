namespace Core.Extensions
{
    /// <summary>
    /// Casting an object to a type without an exception.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// True, with the object in result, when it is of that type; otherwise result keeps its value (or becomes the
        /// type's default when resetOnFailure).
        /// </summary>
        public static bool TryCastObjectToType<T>(object value, ref T result, bool resetOnFailure)
        {
            if (value is T typed)
            {
                result = typed;
                return true;
            }
            if (resetOnFailure)
            {
                result = default(T);
            }
            return false;
        }
    }
}
