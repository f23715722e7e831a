namespace Cake.Engine.Enums
{
    /// <summary>
    /// The operation a metaproperty value takes part in.
    /// </summary>
    public enum CAKEOperation
    {
        NONE = 0,
        ADD,
        Include,
        GREATERTHANENDANDLOWERTHANEND
    }
}
