namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private CakeIntegerDictionary<AI> aisAsCakeIntegerDictionary;

        /// <summary>
        /// The stored configurations (AIs) in the form the lists bind to, brought in line with AIs each time it is
        /// read; the same dictionary, and so the same observable collection, is handed out each time.
        /// </summary>
        public CakeIntegerDictionary<AI> AIsAsCakeIntegerDictionary
        {
            get
            {
                if (aisAsCakeIntegerDictionary == null)
                {
                    aisAsCakeIntegerDictionary = new CakeIntegerDictionary<AI>();
                }
                aisAsCakeIntegerDictionary.Clear();
                foreach (AI ai in AIs.Values)
                {
                    aisAsCakeIntegerDictionary.Add(ai.InternalCode, ai);
                }
                return aisAsCakeIntegerDictionary;
            }
        }
    }
}
