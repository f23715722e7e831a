namespace Cake.Engine
{
    public partial class Language
    {
        /// <summary>
        /// The language's code (its JC), as the screens compare it with the working-language constants.
        /// </summary>
        public int ID
        {
            get { return JC; }
        }

        public int Identifier
        {
            get { return JC; }
        }
    }
}
