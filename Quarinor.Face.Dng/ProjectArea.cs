namespace Quarinor.Face.Dng
{
    /// <summary>
    /// A project area of the server. Uri is the area's id, the last segment of its URL.
    /// </summary>
    public partial class ProjectArea
    {
        public ProjectArea(string uri, string url, string name)
        {
            Uri = uri;
            Url = url;
            Name = name;
        }

        public string Uri { get; }

        public string Url { get; }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
