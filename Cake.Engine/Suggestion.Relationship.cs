namespace Cake.Engine
{
    /// <summary>
    /// A user's suggestion of a thesaurus relationship: the terms of its two sides, its type and the role read
    /// between them.
    /// </summary>
    public partial class Suggestion
    {
        public Term Term1 { get; set; }

        public Term Term2 { get; set; }

        public SemanticItem RelationshipType { get; set; }

        public string RelationshipRole { get; set; }
    }
}
