using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// An element under configuration management: what the screens read of any engine element through it
    /// (its code and its state) when they list, compare or colour elements of several kinds alike.
    /// </summary>
    public interface CMElement
    {
        int InternalCode { get; }

        CAKEElementState State { get; set; }
    }
}
