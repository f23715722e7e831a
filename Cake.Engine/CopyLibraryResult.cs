namespace Cake.Engine
{
    /// <summary>
    /// How overwriting a library went besides the import: whether the library it replaces could be taken out.
    /// </summary>
    public partial class CopyLibraryResult
    {
        public bool PreviousLibDeletionSuccess { get; set; }
    }
}
