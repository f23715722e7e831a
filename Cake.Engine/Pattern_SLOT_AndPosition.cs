namespace Cake.Engine
{
    /// <summary>
    /// A slot and its position in a list of slots whose values are joined.
    /// </summary>
    public partial class Pattern_SLOT_AndPosition
    {
        public Pattern_SLOT_AndPosition(Pattern_SLOT SLOT, byte Position)
        {
            this.SLOT = SLOT;
            this.Position = Position;
        }

        public Pattern_SLOT SLOT { get; set; }

        public byte Position { get; set; }
    }
}
