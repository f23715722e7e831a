namespace Cake.Utilities
{
    public static partial class ObjectExtensions
    {
        /// <summary>
        /// VB's "Is Nothing" as the converted code reads it.
        /// </summary>
        public static bool IsNull(this object value)
        {
            return value == null;
        }
    }
}
