namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Whether this engine is the one the knowledge manager works on (not one loaded to compare with it).
        /// </summary>
        public bool IsConnectedInKM { get; set; }
    }
}
