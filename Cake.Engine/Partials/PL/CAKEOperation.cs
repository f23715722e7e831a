namespace Cake.Engine.Enums
{
    /// <summary>
    /// The operation a metaproperty value takes part in (as its callers name them).
    /// </summary>
    public enum CAKEOperation
    {
        NONE = 0,
        ADD,
        Include,
        GREATERTHANENDANDLOWERTHANEND
    }
}
