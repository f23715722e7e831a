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

        /// <summary>
        /// One of the engine's own working languages (not one the user added).
        /// </summary>
        /// <summary>
        /// The language as the screens name it.
        /// </summary>
        public string WordLanguage
        {
            get { return Name; }
        }

        public bool IsNative
        {
            get
            {
                return Engine != null && (this == Engine.EnglishLanguage || this == Engine.EspanyolLanguage || this == Engine.FrancaisLanguage
                    || this == Engine.DeutchLanguage || this == Engine.ItalianoLanguage || this == Engine.SvenskaLanguage || this == Engine.JapaneseLanguage);
            }
        }
    }
}
