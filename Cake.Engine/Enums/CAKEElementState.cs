namespace Cake.Engine.Enums
{
    public enum CAKEElementState
    {
        NEW,
        Modified,
        Loaded,
        Deleted,
        Discarded,
        REMOVED,
        TAGS_CALCULATE_ERROR,
        Normal
    }
}
