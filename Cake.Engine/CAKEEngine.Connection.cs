namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The kind of database the engine works on (as the connection status shows it).
        /// </summary>
        public string DBConnectionMethod => Connection?.ConnectionType.ToString();
    }
}
