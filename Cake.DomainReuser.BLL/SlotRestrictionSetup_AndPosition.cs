namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A slot chosen for a metaproperty's value, at the position the user gave it.
    /// </summary>
    public class SlotRestrictionSetup_AndPosition
    {
        public SlotRestrictionSetup_AndPosition(SlotRestrictionSetup slotRestrictionSetup, byte position, bool isRepetitive)
        {
            SlotRestrictionSetup = slotRestrictionSetup;
            Position = position;
            IsRepetitive = isRepetitive;
        }

        public SlotRestrictionSetup SlotRestrictionSetup { get; private set; }

        public byte Position { get; private set; }

        public bool IsRepetitive { get; private set; }
    }
}
