using System;

namespace Cake.Utilities
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// Empties an array that is no longer needed (its items set to their default); a null array is left alone.
        /// </summary>
        public static void EnsureClear<T>(this T[] array)
        {
            if (array != null)
            {
                Array.Clear(array, 0, array.Length);
            }
        }
    }
}
