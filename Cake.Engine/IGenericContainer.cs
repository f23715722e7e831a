namespace Cake.Engine
{
    /// <summary>
    /// A token of the token editor combo box: the knowledge element it stands for.
    /// </summary>
    public interface IGenericContainer
    {
        CAKEElement CakeElement { get; }
    }
}
