/*
 * Grammatical gender choices; NONE is 0, the value an unset field holds.
 */
namespace Cake.Engine.Enums
{
    public enum GenderKind
    {
        NONE,
        Masculine,
        Feminine,
        Neuter
    }
}
