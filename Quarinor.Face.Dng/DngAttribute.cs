namespace Quarinor.Face.Dng
{
    /// <summary>
    /// An attribute of a component's artifacts: its name and its URI on the server.
    /// </summary>
    public class DngAttribute
    {
        public DngAttribute(string name, string code)
        {
            Name = name;
            Code = code;
        }

        public string Name { get; }

        public string Code { get; }
    }
}
