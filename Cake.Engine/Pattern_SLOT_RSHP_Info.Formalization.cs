namespace Cake.Engine
{
    public partial class Pattern_SLOT_RSHP_Info
    {
        /// <summary>
        /// The code of the formalization the relationship side is written to; the new-rule wizard carries it over
        /// when it rebuilds a side.
        /// </summary>
        public int FormalizationCode { get; set; }
    }
}
