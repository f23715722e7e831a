namespace SRL
{
    /// <summary>
    /// A relationship of a source: source term, relationship type, target term.
    /// </summary>
    public class Relationship
    {
        public Relationship(string source, string kind, string target)
        {
            Source = source;
            Kind = kind;
            Target = target;
        }

        public string Source { get; set; }

        public string Kind { get; set; }

        public string Target { get; set; }
    }
}
