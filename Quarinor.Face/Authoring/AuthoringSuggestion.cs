namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A text offered instead of part of a requirement.
    /// </summary>
    public partial class AuthoringSuggestion
    {
        public string Code { get; set; }

        public string Text { get; set; }
    }
}
