using System.Globalization;

namespace Cake.Utilities
{
    public static class CounterExtensions
    {
        /// <summary>
        /// A count as the counters' labels show it, with thousands separators ("12,345").
        /// </summary>
        public static string ToCounterFormattedLabel(this int value)
        {
            return value.ToString("N0", CultureInfo.CurrentCulture);
        }
    }
}
