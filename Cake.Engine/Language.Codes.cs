namespace Cake.Engine
{
    public partial class Language
    {
        /// <summary>
        /// The language's code (its JC).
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
        /// The language's display name.
        /// </summary>
        public string WordLanguage
        {
            get { return Name; }
        }

        /// <summary>
        /// One of the engine's own working languages (not one the user added).
        /// </summary>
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
