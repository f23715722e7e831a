namespace Cake.Engine
{
    public partial class Language
    {
        /// <summary>
        /// Whether the terms of the language show a second scope note (B) beside the first in the term editor.
        /// </summary>
        public bool MustShowScopeNoteB { get; set; }
    }
}
