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
        Normal,
        // An element shown from another engine in a comparison (CM diff), its contents loaded on demand.
        Diff,
        // An element of a knowledge library, shown read-only.
        LIBRARY,
        // A deleted artifact not yet saved: hidden from the screens until its save takes it out of the engine.
        Hidden,
        // An element being made (a library or quality certificate being imported or deleted): put back if that fails.
        CREATING,
        // A new element deleted before it was ever saved.
        NewDeleted,
        // An element refuted (a pattern invalidated by its validation): kept, but no longer in force.
        INVALIDATED,
        // Another name for Deleted.
        DELETED = Deleted,
        // Another name for Loaded: an element loaded and not edited since.
        Unedited = Loaded,
        // Another name for Loaded: an element saved and present in the engine.
        ACTIVE = Loaded
    }
}
