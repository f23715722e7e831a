namespace Quarinor.Licensing.Server
{
    public partial class RqsConnectionsDataSet
    {
        public partial class RqsConnectionsRow
        {
            /// <summary>
            /// The database password as the connection is opened with (the set holds it as given).
            /// </summary>
            public string PlainPassword
            {
                get { return DbPassword; }
            }
        }
    }
}
