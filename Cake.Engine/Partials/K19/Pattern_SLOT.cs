namespace Cake.Engine
{
    public partial class Pattern_SLOT
    {
        /// <summary>
        /// The slot's text as a token of the rule shows it (its restriction, as GetFormattedString writes it).
        /// </summary>
        public string Token_Text
        {
            get { return GetFormattedString(); }
        }
    }
}
