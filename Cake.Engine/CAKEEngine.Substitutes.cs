namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Numbers in a pattern's slots are matched as the generic number term (the wizard offers to turn number slots
        /// into it).
        /// </summary>
        public bool UseGenericNumbersInsteadOfNumbers { get; set; }

        public Substitute SubstituteFromCode(int InternalCode)
        {
            Substitute result;
            Substitutes.TryGetValue(InternalCode, out result);
            return result;
        }
    }
}
