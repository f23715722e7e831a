namespace Quarinor.Face.Cake
{
    /// <summary>
    /// The settings of the requirements faces that the sessions read.
    /// </summary>
    public static partial class Setting
    {
        /// <summary>
        /// Which quality database a session uses: the active one (the default), or the one whose
        /// connection id CustomQualityDatabase holds.
        /// </summary>
        public static partial class Database
        {
            public static bool UseActiveQualityDatabase { get; set; } = true;

            public static string CustomQualityDatabase { get; set; } = string.Empty;
        }
    }
}
