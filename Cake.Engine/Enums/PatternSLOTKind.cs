/*
 * Slot kinds; Anything is 0, the value an unset field of this type holds.
 */
namespace Cake.Engine.Enums
{
    public enum PatternSLOTKind
    {
        Anything,
        LeftSide,
        RightSide,
        VERBSide,
        NonExisting,
        Semantic,
        ToBeRefinned
    }
}
