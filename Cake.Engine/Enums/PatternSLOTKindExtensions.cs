namespace Cake.Engine.Enums
{
    /// <summary>
    /// The side a slot takes in a relationship that a pattern generates.
    /// </summary>
    public static class PatternSLOTKindExtensions
    {
        public static bool IsLeft(this PatternSLOTKind Kind)
        {
            return Kind == PatternSLOTKind.LeftSide;
        }

        public static bool IsRight(this PatternSLOTKind Kind)
        {
            return Kind == PatternSLOTKind.RightSide;
        }

        public static bool IsVerb(this PatternSLOTKind Kind)
        {
            return Kind == PatternSLOTKind.VERBSide;
        }

        public static bool IsNonExisting(this PatternSLOTKind Kind)
        {
            return Kind == PatternSLOTKind.NonExisting;
        }
    }
}
