namespace Cake.Utilities
{
    /// <summary>
    /// The export of knowledge changes to Excel; the labels of the kinds of change name them alike in the
    /// exported sheets and in the change preview.
    /// </summary>
    public static partial class ExcelExportUtilities
    {
        public const string NEW_TERM_IN_TAXONOMY = "New term in taxonomy";

        public const string UPDATED_TERM = "Updated term";

        public const string DELETED_TERM_IN_TAXONOMY = "Deleted term in taxonomy";
    }
}
