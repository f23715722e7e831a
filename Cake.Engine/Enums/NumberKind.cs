/*
 * Grammatical number choices; NONE is 0, the value an unset field holds.
 */
namespace Cake.Engine.Enums
{
    public enum NumberKind
    {
        NONE,
        Singular,
        Plural
    }
}
