namespace Quarinor.Dal
{
    public partial class IrqaDatabase
    {
        public partial class IrqaDatabaseRow
        {
            public int? NullableType => IsNull(TypedTable.TypeColumn) ? null : (int?)Type;

            /// <summary>
            /// The data source (server) the tool's database is reached at.
            /// </summary>
            public string NullableDSNName => IsNull(TypedTable.ServerColumn) ? null : Server;

            public string NullableName => IsNull(TypedTable.NameColumn) ? null : Name;

            /// <summary>
            /// The tool's database user and password; the quality schema keeps none, so they are known only
            /// where the row carries the columns.
            /// </summary>
            public string NullableDB_user => Value("DB_user");

            public string NullableDB_password => Value("DB_password");

            private string Value(string column)
            {
                return Table.Columns.Contains(column) && !IsNull(column) ? (string)this[column] : null;
            }
        }
    }
}
