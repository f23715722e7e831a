/*
 * A two-valued flag; NO is 0, the value an unset field holds.
 */
namespace Cake.Engine.Enums
{
    public enum SubPatternRepetitiveType
    {
        NO,
        YES
    }
}
