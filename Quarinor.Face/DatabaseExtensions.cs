namespace Quarinor.Face
{
    /// <summary>
    /// What a project connection records of the requirements tool it was opened on.
    /// </summary>
    public static partial class DatabaseExtensions
    {
        extension(IDatabase database)
        {
            /// <summary>
            /// The source the tool's connection is opened from: the server of the database.
            /// </summary>
            public string RmsConnectionSource => database.Server;
        }
    }
}
