namespace Cake.Engine
{
    public partial class Substitute
    {
        /// <summary>
        /// For a copy not yet in the engine (internal code 0), the internal code of the engine's substitute it stands for.
        /// </summary>
        public int OriginalInputCodeRule { get; set; }
    }
}
