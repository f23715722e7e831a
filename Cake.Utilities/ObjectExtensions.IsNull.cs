namespace Cake.Utilities
{
    public static partial class ObjectExtensions
    {
        /// <summary>
        /// Whether the value is null (VB's "Is Nothing").
        /// </summary>
        public static bool IsNull(this object value)
        {
            return value == null;
        }
    }
}
