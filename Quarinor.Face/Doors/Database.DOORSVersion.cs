namespace Quarinor.Face.Doors
{
    public partial class Database
    {
        /// <summary>
        /// The version of the DOORS client the server was reached with.
        /// </summary>
        public string DOORSVersion
        {
            get { return Version; }
        }
    }
}
