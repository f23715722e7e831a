namespace Cake.Engine
{
    public partial class Pattern_Group
    {
        /// <summary>
        /// The subdomain the group belongs to; null when it belongs to none.
        /// </summary>
        public SubDomain SubDomain { get; set; }

        /// <summary>
        /// Takes the pattern out of the group; false when the group did not hold it.
        /// </summary>
        public bool RemovePattern(Pattern Pattern)
        {
            return patterns.Remove(Pattern);
        }
    }
}
