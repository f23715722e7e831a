namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A requirement similar to the one being authored.
    /// </summary>
    public partial class AuthoringSimilarRequirement
    {
        public string Code { get; set; }

        public string Text { get; set; }
    }
}
