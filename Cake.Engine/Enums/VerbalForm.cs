/*
 * Verb form choices; None is 0, the value an unset field holds.
 */
namespace Cake.Engine.Enums
{
    public enum VerbalForm
    {
        None,
        Primitive,
        Conjugated,
        Gerund,
        Participle
    }
}
