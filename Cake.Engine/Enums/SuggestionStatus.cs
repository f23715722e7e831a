namespace Cake.Engine.Enums
{
    /// <summary>
    /// Where a suggestion stands: suggested (open), approved or rejected.
    /// </summary>
    public enum SuggestionStatus
    {
        Suggested = 0,
        OPEN = Suggested,
        Approved = 1,
        APPROVED = Approved,
        Rejected = 2,
        REJECTED = Rejected
    }
}
