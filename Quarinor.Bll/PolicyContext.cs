namespace Quarinor.Bll
{
    /// <summary>
    /// The user of the requirements tool on whose behalf the quality database is being worked on.
    /// </summary>
    public static partial class PolicyContext
    {
        public static string CurrentRmsUser { get; set; }
    }
}
