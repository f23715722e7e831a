namespace Quarinor.Licensing.Server
{
    public partial class RqsConnectionsDataSet
    {
        public partial class RqsConnectionsRow
        {
            private const string ConnectionNameColumn = "ConnectionName";

            /// <summary>
            /// The name the SES server shows for the connection; null while the server has named none.
            /// </summary>
            public string ConnectionName
            {
                get => Table.Columns.Contains(ConnectionNameColumn) ? this[ConnectionNameColumn] as string : null;
                set
                {
                    if (!Table.Columns.Contains(ConnectionNameColumn))
                    {
                        Table.Columns.Add(ConnectionNameColumn, typeof(string));
                    }
                    this[ConnectionNameColumn] = value;
                }
            }
        }
    }
}
