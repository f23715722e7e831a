/*
 * Ranks alert urgency from Low to Critical; zero, the default, is Unknown.
 */
namespace Cake.PreservationWatch.Core.Enums
{
    public enum AlertPriority
    {
        Unknown = 0,
        Low = 1,
        Medium = 2,
        High = 3,
        Critical = 4,
    }
}
