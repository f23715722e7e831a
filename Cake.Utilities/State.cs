namespace Cake.Utilities
{
    /// <summary>
    /// Whether an edited item is new or an existing one that changed.
    /// </summary>
    public enum State
    {
        Created,
        Modified
    }
}
