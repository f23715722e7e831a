namespace Cake.Engine
{
    public partial class KE
    {
        /// <summary>
        /// The least number of times the side takes part in its relationship.
        /// </summary>
        public double MinimumMultiplicity { get; set; } = 1;

        /// <summary>
        /// The greatest number of times the side takes part in its relationship (CAKEEngine.UnboundedMultiplicity
        /// for no bound).
        /// </summary>
        public double MaximumMultiplicity { get; set; } = 1;
    }
}
