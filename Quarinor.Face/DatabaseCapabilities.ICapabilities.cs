namespace Quarinor.Face
{
    /// <summary>
    /// A tool's capabilities are what the callers of ICapabilities read.
    /// </summary>
    public partial class DatabaseCapabilities : ICapabilities
    {
    }
}
