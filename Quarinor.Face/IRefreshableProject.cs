namespace Quarinor.Face
{
    /// <summary>
    /// A project whose blocks can be read again from its tool.
    /// </summary>
    public interface IRefreshableProject
    {
        void Refresh();
    }
}
