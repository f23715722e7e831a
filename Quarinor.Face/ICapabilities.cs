namespace Quarinor.Face
{
    /// <summary>
    /// What a requirements database allows (the block setup carries it along).
    /// </summary>
    public partial interface ICapabilities
    {
    }
}
