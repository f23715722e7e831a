namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Whether this engine is the one the knowledge manager works on (not one loaded to compare with it).
        /// </summary>
        public bool IsConnectedInKM { get; set; }

        /// <summary>
        /// Whether the program runs as its IMOLA variant (users with privileges, languages on words); the host sets it.
        /// </summary>
        public static bool IsImola { get; set; }
    }
}
