namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A term of the engine, as a word normalizes to it.
    /// </summary>
    public partial class AuthoringTerm
    {
        public string Name { get; set; }

        public string Tag { get; set; }

        public string NormalizedName { get; set; }
    }
}
