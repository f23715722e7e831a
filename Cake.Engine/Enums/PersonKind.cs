/*
 * Grammatical person choices; NONE is 0, the value an unset field holds.
 */
namespace Cake.Engine.Enums
{
    public enum PersonKind
    {
        NONE,
        First,
        Second,
        Third
    }
}
