namespace Quarinor.Face.Authoring
{
    public partial class AuthoringDatabase
    {
        /// <summary>
        /// Where the database's content comes from, e.g. "DatabaseName=Book1;type=Word" for an Office document.
        /// </summary>
        public string ConnectionSource { get; set; }
    }
}
