namespace Quarinor.Face.Authoring
{
    public partial class AuthoringDatabase
    {
        /// <summary>
        /// Where the database's content comes from, e.g. "DatabaseName=Book1;type=Word" for an Office document.
        /// </summary>
        public string ConnectionSource { get; set; }

        /// <summary>
        /// A database for an Office document, telling whether it is a Word document and whether it is read only.
        /// </summary>
        public AuthoringDatabase(Enums.DatabaseType type, string server, string name, string location, string login, string password,
            bool isWordDocument, bool isReadOnly)
            : this(type, server, name, location, login, password)
        {
            IsWordDocument = isWordDocument;
            IsReadOnly = isReadOnly;
        }

        public bool IsWordDocument { get; }

        public bool IsReadOnly { get; }
    }
}
