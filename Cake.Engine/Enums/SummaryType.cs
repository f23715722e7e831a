namespace Cake.Engine.Enums
{
    /// <summary>
    /// How a pattern takes part in the summary; None when it does not.
    /// </summary>
    public enum SummaryType
    {
        None
    }
}
