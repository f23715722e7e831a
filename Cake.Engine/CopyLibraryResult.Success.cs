namespace Cake.Engine
{
    public partial class CopyLibraryResult
    {
        /// <summary>
        /// Whether the copy (a library overwritten, an engine reverted to a baseline) went through.
        /// </summary>
        public bool Success { get; set; }
    }
}
