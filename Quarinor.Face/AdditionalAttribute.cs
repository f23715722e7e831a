namespace Quarinor.Face
{
    /// <summary>
    /// An attribute of a requirement beyond header and text, as name and value.
    /// </summary>
    public partial class AdditionalAttribute
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
