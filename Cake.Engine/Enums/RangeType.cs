namespace Cake.Engine.Enums
{
    /// <summary>
    /// How a bound of a metaproperty's value range counts.
    /// </summary>
    public enum RangeType
    {
        CLOSED_INTERVAL
    }
}
