namespace Cake.Engine
{
    public partial class Pattern_SLOT
    {
        /// <summary>
        /// The text of the token the slot was made from, when it is known; the slot-name converters append it to the
        /// slot's name ("name - (token)") only when it is set.
        /// </summary>
        public string Token_Text { get; set; }
    }
}
