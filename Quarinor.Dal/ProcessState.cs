namespace Quarinor.Dal
{
    /// <summary>
    /// Processing state of a block: whether its requirements wait to be assessed again, or the
    /// quality process over the blocks whose statistics are read was cancelled.
    /// </summary>
    public enum ProcessState
    {
        None = 0,
        NeedsProcess = 1,
        Cancelled = 2
    }
}
