namespace SRL
{
    /// <summary>
    /// A term of a source, with the cluster the source gives it (or none).
    /// </summary>
    public partial class Term
    {
        public Term(string name, string cluster)
        {
            Name = name;
            Cluster = cluster;
        }

        public string Name { get; set; }

        public string Cluster { get; set; }
    }
}
